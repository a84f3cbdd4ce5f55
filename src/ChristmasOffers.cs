/*
 * Shows an offer popup that unlocks either all levels or all inventory items. setChristmasGift
 * picks the offer, sets the button sprite and the localized price, and types the message one
 * character at a time. PurchasingOfferPack starts the non-consumable purchase, and PurchasedOffer
 * grants the reward and types a congratulation. Start gathers every PlayerItems object in the
 * scene so they can all be unlocked together.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ChristmasOffers : MonoBehaviour {

	public UIManager UIMgr;
	public Text PriceTag;
	private AudioSource AudioS;
	public AudioClip PopUpSound;
	public Image ButtonImage;

	public Text TitleTxt;
	public Text MessageTxt;

	public Sprite LevelsButton;
	public Sprite InventoryButton;

	public ParticleSystem effectOnbutton;

	public christmasgift Gift;

	public List<PlayerItems> AllItems = new List<PlayerItems>();

	private string message = string.Empty;



	void Start () {

		foreach(PlayerItems item in FindObjectsOfType<PlayerItems>()){
		
			// The Contains check keeps an item already assigned in the inspector from being added
			// twice.
			if(item && !AllItems.Contains(item))
				AllItems.Add(item);

		}
		UIMgr = FindObjectOfType<UIManager>();
		AudioS = GetComponent<AudioSource>();
		AudioS.clip = PopUpSound;
		AudioS.Play(1);
		effectOnbutton.Stop(true);
	}
	
	void Update () {
	
	}
	public void setChristmasGift(string title,string msg, string type){

		if(type.Equals("Unlock_Levels")){
			Gift = christmasgift.All_Levels;
			ButtonImage.overrideSprite = LevelsButton;
		}
		else if (type.Equals("Unlock_Items")){
			Gift = christmasgift.All_Items;
			ButtonImage.overrideSprite = InventoryButton;
		}

		TitleTxt.text = title;
		// Stopping running coroutines first keeps an earlier typing pass from appending its
		// characters to the new message.
		StopAllCoroutines();
		StartCoroutine(TypeMessage(msg));



		// If type matched neither string, Gift keeps its previous value, so the price shown
		// follows that earlier offer.
		if(Gift == christmasgift.All_Levels){
			gettingPrice("unlock_levels");

		}
		else if(Gift == christmasgift.All_Items){

			gettingPrice("unlock_all");
		}
		
	
	}
	
	IEnumerator TypeMessage(string msg){


		message = string.Empty;
		MessageTxt.text = string.Empty;
		message = msg;
		
		foreach(char x in message.ToCharArray()){
			
			// At 0.01 seconds per character, a 100-character message takes about one second to
			// appear, frame rate permitting.
			yield return new WaitForSeconds(0.01f);
			MessageTxt.text +=x;
		}
		
		StopAllCoroutines();
		
		
	}
	void gettingPrice(string sku){
		PriceTag.text = IntegrationManager.Instance.getLocalizePrice (sku);
		effectOnbutton.Play(true);
		}


	public void Close(){

		Destroy(gameObject);

	}
	public void PurchasedOffer(){

		if(Gift == christmasgift.All_Items){

			
			for(int i =0 ; i<AllItems.Count ; i++){
				
				AllItems[i].UnlockAllItems();
				
			}
			
			StopAllCoroutines();
			StartCoroutine(TypeMessage("Congrats! You have unlocked all items in the inventory"));

		}
		else if(Gift == christmasgift.All_Levels){

			UIMgr.UnlockAllLevels();
			StartCoroutine(TypeMessage("Congrats! You have unlocked all Levels"));
		}
	}

	public void PurchasingOfferPack(){
	
	
		if(Gift == christmasgift.All_Levels){
			IntegrationManager.Instance.Purchase_NonConsumable("unlock_levels");

		}
		else if(Gift == christmasgift.All_Items){
			IntegrationManager.Instance.Purchase_NonConsumable("unlock_all");
		}
	}

	public enum christmasgift{

		All_Levels,
		All_Items

	}
}
