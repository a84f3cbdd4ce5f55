/*
 * Drives a weapon shop screen that shows one gun at a time and lets the player buy or equip it.
 * Start seeds PlayerPrefs with a status for each gun, keyed by sprite name, and an equipped-gun
 * key for each category. openGunType and openGunName resolve a category and a gun and pass them to
 * getDataForGun. getDataForGun reads GameDataReader, fills the labels, currency icon, stat bars
 * and buy button, and stores TypeOfGun, Name, priceType and priceOfGun. buyGun reads those fields,
 * so a gun must be displayed before it runs. It either charges cash or gold through
 * GameController, or equips an owned gun.
 */
using UnityEngine;
using UnityEngine.UI;

public class GunStore : MonoBehaviour {

	public AudioClip clicksound;
	public GameDataReader GunData;
	[Header("	UI")]
	[Space(10)]
	public Text CurrentGunName;
	public Text CurrentGunPrice;
	public Image priceIcon;
	public Sprite cashIcon, goldIcon;
	public Button buyBtn;
	public Sprite buySprite,equipSprite, equippedSprite;
	public GameObject RifleContent, SniperContent;

	public GameController GC;
	/// <summary>
	/// Set by getDataForGun for the gun currently on display; buyGun branches on TypeOfGun, Name
	/// and priceType.
	/// </summary>
	public string priceType, priceOfGun, Name, TypeOfGun;

	[Header("	UI Values")]
	[Space(10)]
	public Image rangeBar;
	public Image clipBar, accuracyBar, damageBar;
	public Image GunImg;
	/// <summary>
	/// Each sprite's name doubles as the gun name and as the PlayerPrefs key prefix. It must equal
	/// a listOfGuns name for the gun's image and button state to be set.
	/// </summary>
	public Sprite[] SniperSprites;
	public Sprite[] RifleSprites;
	public Sprite selected, unselected;
	public Button RifleGuns, SniperGuns; 

	/// <summary>
	/// Plays the click only when the "Sounds" preference holds exactly "True"; any other value or a
	/// missing key stays silent.
	/// </summary>
	public void sounds()
	{
		if(PlayerPrefs.GetString("Sounds").Equals("True"))
		GetComponent<AudioSource>().PlayOneShot(clicksound);
	}
	// Use this for initialization
	void Start () 
	{
		// The getDataForGun call at the end of Start reads GunData, so these scene lookups must
		// come first.
		GunData = FindObjectOfType <GameDataReader>();
		GC = FindObjectOfType <GameController>();

		// The HasKey guard keeps statuses already saved, so earlier purchases survive restarts and
		// only guns without a key get "unpurchased".
		foreach (Sprite s in SniperSprites) 
		{
			if(!PlayerPrefs.HasKey(s.name + "_status"))
			{
				PlayerPrefs.SetString(s.name + "_status", "unpurchased");
			}
		}
		foreach (Sprite s in RifleSprites) 
		{
			if(!PlayerPrefs.HasKey(s.name + "_status"))
			{
				PlayerPrefs.SetString(s.name + "_status", "unpurchased");
			}
		}
		// "NAN" marks a category with nothing equipped. It matches no shown gun name, so an owned
		// gun's button shows equip rather than equipped.
		if(!PlayerPrefs.HasKey("Sniper_CurrentGunName"))
		{
			PlayerPrefs.SetString("Sniper_CurrentGunName","NAN");
		}
		if(!PlayerPrefs.HasKey("Rifle_CurrentGunName"))
		{
			PlayerPrefs.SetString("Rifle_CurrentGunName","NAN");
		}

		// Shows the default sniper on entry, before any category is picked.
		getDataForGun ("Sniper","M 107");
	}

	/// <summary>
	/// Records the chosen category in CurrentGunType and shows that category's default gun; any
	/// string other than "Sniper" or "Rifle" does nothing.
	/// </summary>
	public void openGunType(string gunType)
	{
		if(gunType.Equals("Sniper"))
		{
			PlayerPrefs.SetString("CurrentGunType","Sniper");
			openGunName("M 107");
		}
		else if(gunType.Equals("Rifle"))
		{
			PlayerPrefs.SetString("CurrentGunType","Rifle");
			openGunName("AK 47");
		}
	}

	/// <summary>
	/// Infers the category from which sprite array holds the name. Snipers are checked first, so a
	/// name in both arrays is shown as a sniper. A name in neither array leaves the display
	/// unchanged.
	/// </summary>
	public void openGunName(string gunName)
	{
		foreach (Sprite s in SniperSprites) 
		{
			if(s.name == gunName)
			{
				getDataForGun("Sniper",gunName);
				return;
			}
		}
		foreach (Sprite s in RifleSprites) 
		{
			if(s.name == gunName)
			{
				getDataForGun("Rifle",gunName);
			}
		}
	}


	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Finds the category in AllGuns by Name, then the gun in its listOfGuns. TypeOfGun and Name
	/// are overwritten before the search, so an unmatched pair changes them while the labels still
	/// show the previous gun.
	/// </summary>
	public void getDataForGun(string gunType, string gunName)
	{
		TypeOfGun = gunType;
		Name = gunName;
		for (int i = 0; i < GunData.AllGuns.Count; i++) 
		{
			if(GunData.AllGuns[i].Name.Equals(gunType))
			{
				for (int j = 0; j < GunData.AllGuns[i].listOfGuns.Count; j++) 
				{
					if(GunData.AllGuns[i].listOfGuns[j].Name.Equals(gunName))
					{
						CurrentGunName.text = GunData.AllGuns[i].listOfGuns[j].Name;
						CurrentGunPrice.text = GunData.AllGuns[i].listOfGuns[j].Price.ToString();
						priceOfGun = GunData.AllGuns[i].listOfGuns[j].Price.ToString();

						// A PriceType other than "cash" or "gold" keeps whichever icon was shown
						// before, although priceType is still stored.
						if(GunData.AllGuns[i].listOfGuns[j].PriceType.Equals("cash"))
						{
							priceIcon.sprite = cashIcon;
						}
						else if(GunData.AllGuns[i].listOfGuns[j].PriceType.Equals("gold"))
						{
							priceIcon.sprite = goldIcon;
						}
						priceType = GunData.AllGuns[i].listOfGuns[j].PriceType;

						// Stats are read on a 0–100 scale, so a Range of 75 fills the bar to 0.75;
						// Image.fillAmount clamps anything outside 0–1.
						rangeBar.fillAmount = GunData.AllGuns[i].listOfGuns[j].Range *1.0f / 100.0f;
						clipBar.fillAmount = GunData.AllGuns[i].listOfGuns[j].Clip *1.0f / 100.0f;;
						damageBar.fillAmount = GunData.AllGuns[i].listOfGuns[j].Damage *1.0f / 100.0f;;
						accuracyBar.fillAmount = GunData.AllGuns[i].listOfGuns[j].Accuracy *1.0f / 100.0f; ;

						// Any type other than "Sniper" takes the rifle sprites and the Rifle
						// equipped key.
						if(TypeOfGun.Equals("Sniper"))
						{
							foreach (Sprite s in SniperSprites) 
							{
								if(s.name == Name)
								{
									GunImg.sprite = s;
									// The button has three states: "unpurchased" shows buy; owned
									// and equal to the category's equipped name shows equipped;
									// owned otherwise shows equip.
									if(PlayerPrefs.GetString(s.name + "_status") == "unpurchased")
									{
										buyBtn.GetComponent<Image>().sprite = buySprite;
									}
									else
									{
										if(PlayerPrefs.GetString("Sniper_CurrentGunName") == CurrentGunName.text)
										{
											buyBtn.GetComponent<Image>().sprite = equippedSprite;
										}
										else
										{
											buyBtn.GetComponent<Image>().sprite = equipSprite;
										}
									}
								}
							}
						}
						else
						{
							foreach (Sprite s in RifleSprites) 
							{
								if(s.name == Name)
								{
									GunImg.sprite = s;
									if(PlayerPrefs.GetString(s.name + "_status") == "unpurchased")
									{
										buyBtn.GetComponent<Image>().sprite = buySprite;
									}
									else
									{
										if(PlayerPrefs.GetString("Rifle_CurrentGunName") == CurrentGunName.text)
										{
											buyBtn.GetComponent<Image>().sprite = equippedSprite;
										}
										else
										{
											buyBtn.GetComponent<Image>().sprite = equipSprite;
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// The button buys the gun on its first successful tap and equips it afterwards. Any status
	/// other than "unpurchased" counts as owned.
	/// </summary>
	public void buyGun()
	{
		if(TypeOfGun.Equals("Sniper"))
		{
			// The status is read by Name but written by CurrentGunName.text; after a successful
			// lookup in getDataForGun both hold the same gun name.
			if(PlayerPrefs.GetString(Name + "_status") == "unpurchased" )
			{
				if(priceType.Equals("cash"))
				{
					// The price is parsed back from the displayed text. buyFromCash decides
					// whether the charge succeeds, and only then are the purchased status and the
					// category's "_Gun" unlock flag saved.
					if(GC.buyFromCash(int.Parse(CurrentGunPrice.text)))
					{
						GameObject po = Instantiate(GC.popup);
						po.GetComponent<PopUp>().setPopUp("Congratulations!","You have successfully purchased\n"+CurrentGunName.text,"OK","ok");
						// Parenting with worldPositionStays false keeps the popup's local layout
						// values under the GameController object.
						po.transform.SetParent(GC.gameObject.transform,false);
						
						PlayerPrefs.SetString(CurrentGunName.text +"_status", "purchased");
						PlayerPrefs.SetString(TypeOfGun +"_Gun","Unlocked");
						
						buyBtn.GetComponent<Image>().sprite = equipSprite;
					}
					else
					{
						// On a failed charge nothing is saved and the button stays on buy.
						GameObject po = Instantiate(GC.popup);
						po.name = "NotEnoughCash";
						po.GetComponent<PopUp>().setPopUp("Insufficient Cash","Get contracts and earn more cash","OK","ok");
						po.gameObject.transform.SetParent(GC.gameObject.transform,false);
						buyBtn.GetComponent<Image>().sprite = buySprite;
					}
				}
				else if(priceType.Equals("gold"))
				{
					// Gold purchases follow the same steps as cash but are charged through
					// buyFromGold.
					if(GC.buyFromGold(int.Parse(CurrentGunPrice.text)))
					{
						GameObject po = Instantiate(GC.popup);
						po.GetComponent<PopUp>().setPopUp("Congratulations!","You have successfully purchased\n"+CurrentGunName.text,"OK","ok");
						po.transform.SetParent(GC.gameObject.transform,false);
						
						PlayerPrefs.SetString(CurrentGunName.text +"_status", "purchased");
						
						
						buyBtn.GetComponent<Image>().sprite = equipSprite;
						PlayerPrefs.SetString(TypeOfGun + "_Gun","Unlocked");
					}
					else
					{
						GameObject po = Instantiate(GC.popup);
						po.name = "NotEnoughGold";
						po.GetComponent<PopUp>().setPopUp("Insufficient Gold","Get contracts and earn more cash","OK","ok");
						po.gameObject.transform.SetParent(GC.gameObject.transform,false);
						buyBtn.GetComponent<Image>().sprite = buySprite;
					}
				}
			}
			else
			{
				// Tapping an owned gun that is already equipped only shows a popup and changes no
				// data.
				if(PlayerPrefs.GetString("Sniper_CurrentGunName") == CurrentGunName.text)
				{
					GameObject po = Instantiate(GC.popup);
					po.name = "equiped";
					po.GetComponent<PopUp>().setPopUp("Already Equiped",CurrentGunName.text+" is already equiped","OK","ok");
					po.gameObject.transform.SetParent(GC.gameObject.transform,false);
					buyBtn.GetComponent<Image>().sprite = equippedSprite;
				}
				else
				{
					// Equipping rewrites this gun's status and the category's equipped key. The
					// gun equipped before keeps its own status, so it still reads as owned.
					PlayerPrefs.SetString(CurrentGunName.text +"_status", "equiped");
					buyBtn.GetComponent<Image>().sprite = equippedSprite;
					PlayerPrefs.SetString("Sniper_CurrentGunName",CurrentGunName.text);
				}
			}
		}
		else if(TypeOfGun.Equals("Rifle"))
		{
			if(PlayerPrefs.GetString(Name + "_status") == "unpurchased" )
			{
				if(priceType.Equals("cash"))
				{
					if(GC.buyFromCash(int.Parse(CurrentGunPrice.text)))
					{
						GameObject po = Instantiate(GC.popup);
						po.GetComponent<PopUp>().setPopUp("Congratulations!","You have successfully purchased\n"+CurrentGunName.text,"OK","ok");
						po.transform.SetParent(GC.gameObject.transform,false);
						
						PlayerPrefs.SetString(CurrentGunName.text +"_status", "purchased");
						PlayerPrefs.SetString(TypeOfGun + "_Gun","Unlocked");
						buyBtn.GetComponent<Image>().sprite = equipSprite;
					}
					else
					{
						GameObject po = Instantiate(GC.popup);
						po.name = "NotEnoughCash";
						po.GetComponent<PopUp>().setPopUp("Insufficient Cash","Get contracts and earn more cash","OK","ok");
						po.gameObject.transform.SetParent(GC.gameObject.transform,false);
						buyBtn.GetComponent<Image>().sprite = buySprite;
					}
				}
				else if(priceType.Equals("gold"))
				{
					if(GC.buyFromGold(int.Parse(CurrentGunPrice.text)))
					{
						GameObject po = Instantiate(GC.popup);
						po.GetComponent<PopUp>().setPopUp("Congratulations!","You have successfully purchased\n"+CurrentGunName.text,"OK","ok");
						po.transform.SetParent(GC.gameObject.transform,false);
						
						PlayerPrefs.SetString(CurrentGunName.text +"_status", "purchased");
						
						
						buyBtn.GetComponent<Image>().sprite = equipSprite;
						
						PlayerPrefs.SetString(TypeOfGun + "_Gun","Unlocked");
					}
					else
					{
						GameObject po = Instantiate(GC.popup);
						po.name = "NotEnoughGold";
						po.GetComponent<PopUp>().setPopUp("Insufficient Gold","Get contracts and earn more cash","OK","ok");
						po.gameObject.transform.SetParent(GC.gameObject.transform,false);
						buyBtn.GetComponent<Image>().sprite = buySprite;
					}
				}
			}
			else
			{
				if(PlayerPrefs.GetString("Rifle_CurrentGunName") == CurrentGunName.text)
				{
					GameObject po = Instantiate(GC.popup);
					po.name = "equiped";
					po.GetComponent<PopUp>().setPopUp("Already Equiped",CurrentGunName.text+" is already equiped","OK","ok");
					po.gameObject.transform.SetParent(GC.gameObject.transform,false);
					buyBtn.GetComponent<Image>().sprite = equippedSprite;
				}
				else
				{
					PlayerPrefs.SetString(CurrentGunName.text +"_status", "equiped");
					buyBtn.GetComponent<Image>().sprite = equippedSprite;
					PlayerPrefs.SetString("Rifle_CurrentGunName",CurrentGunName.text);
				}
			}
		}
	}
}
