using UnityEngine;
using UnityEngine.UI;

public class ButtonClickActions : MonoBehaviour {
	
	public GameController GC;

	public Toggle Sounds;
	public Toggle Musics;
	public AudioSource MusicSource;
	
	public AudioClip ClickSound;
	
	void Awake()
	{
		if(!PlayerPrefs.HasKey("Sounds"))
			PlayerPrefs.SetString("Sounds", "True");
		
		if(!PlayerPrefs.HasKey("Musics"))
			PlayerPrefs.SetString("Musics", "True");
		
		
		musicSetting();
		soundSetting();
		
	}

	void Start () {

		GC = FindObjectOfType <GameController>();
	
	}
	void Update () {
	
	}
	
	public void click () {  //btn Sound

		if (PlayerPrefs.GetString("Sounds").Equals("True"))
			GetComponent<AudioSource>().PlayOneShot(ClickSound);
		
	}

	void musicSetting(){
		if (PlayerPrefs.GetString("Musics").Equals("True")){
			MusicSource.Play();
			Musics.isOn=true;
		}
		else
		{
			MusicSource.Stop();
			Musics.isOn = false;
		}
		
	}
	void soundSetting(){
		if (PlayerPrefs.GetString("Sounds").Equals("True")){
			Sounds.isOn = true;
		}
		else
			Sounds.isOn = false;
	}
	
	public void setSound(bool s){  //btn | Hide on IF

		PlayerPrefs.SetString("Sounds",s.ToString());
		print("Sound is "+s.ToString());
		Constants.SoundsOn=s;
		
	}
	
	public void setMusic(bool m){ 	//btn  | Hide on IF

		PlayerPrefs.SetString("Musics",m.ToString());
		
		musicSetting();

		Constants.MusicOn = m;
		print("Music is "+m.ToString());

	}


	public void WatchVideoTest(){
		IntegrationManager.Instance.ShowUnity_SkipableVideo();
	}
	public void actionOfButton(string btn_type){ //global in scenes

		if ( btn_type == "store"){ // on MainMenu #
			click();
			GC.OpenMenu("GameStore");
			
		}else if(btn_type == "play_to_levels"){//on SeasonSelection and MainMenu
			click();
			GC.OpenMenu("SeasonSelection");

		}else if(btn_type == "game_tasks"){//on MainMenu
			click();
			GC.OpenMenu("Tasks");
			GC.OpenTask("DailyTasks");

		}else if(btn_type == "achievements"){//on MainMenu 
			click();
		    GC.OpenTask("GameAch");
		  

		}else if(btn_type == "leaderboard"){//on MainMenu and 
			click();
			Application.LoadLevel(3);

		}else if(btn_type == "daily_tasks"){//on MainMenu
			click();
			GC.OpenTask("DailyTasks");
		
		}else if(btn_type == "back_to_main"){//on SeasonSelection and GameStore
			click();
			GC.OpenMenu("MainMenu");
		

		}else if(btn_type == "GunStore"){//on MainMenu and GameStore
			click();
			GC.OpenMenu("GunStore");

		}else if(btn_type == "settings"){//on  MainMenu
			GC.OpenMenu("Settings");
			click();

		}else if ( btn_type == "cash"){ // on MainMenu and GameStore
			GC.UpdateCash(50);

		}else if ( btn_type == "gold"){//on  MainMenu and GameStore
			GC.UpdateGold(100);

		}else if ( btn_type == "xp"){
			GC.UpdateXP(10);

		}else if ( btn_type == "energy")//on Player and GameStore
			GC.UpdateEnergy(1);


		else if(btn_type == "back"){  //on Tasks and settings
			click();
			GC.Back();

		}else if(btn_type=="share"){//on MainMenu #inapp #done

			click();
			IntegrationManager.Instance.Share();

		}else if (btn_type == "PopUpBeforeVideo"){ // on last episode when win the final boss #inapp #done
			click();

	  		GameObject popup = Instantiate (GC.popup);
			popup.name = "WatchVideo";

			popup.GetComponent<PopUp>().setPopUp("Watch Video!","Watch Video and get reward of 100 Cash","Watch Now","RewardedVideo");
			popup.gameObject.transform.SetParent(GC.gameObject.transform, false);

		}else if (btn_type == "rateus"){//on mainMenu #inapp #done
			
			click();
			Application.OpenURL("https://play.google.com/store/apps/details?id="+Application.bundleIdentifier);
			
		}else if(btn_type == "removeads"){//on Settings #inApp #done

			click();
			IntegrationManager.Instance.Purchase_NonConsumable("remove_ads");
			
		}
		
	}
}
