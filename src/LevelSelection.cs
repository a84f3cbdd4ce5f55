/*
 * Season picker for the level menu. selectSeason reads the season's lock state from PlayerPrefs.
 * If locked, it opens a purchase popup. If unlocked, it fills the weather panel, stores the season
 * under "GPSeason", opens the level selection menu and draws that season's levels. setValues
 * builds a missions record with fixed weather numbers for one season, and setLevelUI formats it
 * into the text fields. Both match the same season strings, so a name other than "spring", "snow"
 * or "autumn" sets only Season and leaves the panel as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {
	GameController GC;
	UIManager uiManager;
	public AudioClip clicksound;
	missions SpringSeason;
	missions SnowSeason;
	missions AutumnSeason;
	public Button snow;
	public Button spring;

	public string Season;

	public Sprite springImage;
	public Sprite snowImage;
	public Sprite autumnImage;
	public Image seasonImage;
	public Text temperatureText;
	public Text fogText;
	public Text humidityText;
	public Text visibilityText;
	char degree = '\u00B0';

	/// <summary>
	/// Weather figures for one season: temperature in degrees C, visibility in KM, and fog and
	/// humidity in percent.
	/// </summary>
	[System.Serializable]
	public class missions {
		public Sprite image {get;set;}
		public int fog {get;set;}
		public int humidity {get;set;}
		public int temperature {get;set;}
		public int visibilty {get;set;}
	}

	/// <summary>
	/// Only the named season's record is created here, and setLevelUI must receive the same name so
	/// that it reads that record.
	/// </summary>
	void setValues(string season) {
		Season = season;
		if (season.Equals("spring")) {
			SpringSeason = new missions ();
			SpringSeason.fog = 10;
			SpringSeason.humidity = 40;
			SpringSeason.visibilty  = 5;
			SpringSeason.temperature = 25;
			SpringSeason.image = springImage;
		} else if (season.Equals ("snow")) {



			SnowSeason = new missions ();
			SnowSeason.fog = 30;
			SnowSeason.humidity = 65;
			SnowSeason.visibilty  = 2;
			SnowSeason.temperature = -17;
			SnowSeason.image = snowImage;
		
		} else if (season.Equals ("autumn")) {

			AutumnSeason = new missions ();
			AutumnSeason.fog = 3;
			AutumnSeason.humidity = 20;
			AutumnSeason.visibilty  = 10;
			AutumnSeason.temperature = 30;
			AutumnSeason.image = autumnImage;
		}
		setLevelUI (season);
	}

	void setLevelUI(string season) {

		if (season.Equals("spring")) {
			seasonImage.sprite = SpringSeason.image;
			// For spring, 25, the degree sign and " C" make "25° C".
			temperatureText.text = SpringSeason.temperature.ToString () + degree.ToString () + " C";
			visibilityText.text = SpringSeason.visibilty.ToString () + " KM";
			fogText.text = SpringSeason.fog.ToString () + " %";
			humidityText.text = SpringSeason.humidity.ToString () + " %";

		} else if (season.Equals("snow")) {

			
			seasonImage.sprite = SnowSeason.image;
			temperatureText.text = SnowSeason.temperature.ToString () + degree.ToString () + " C";
			visibilityText.text = SnowSeason.visibilty.ToString () + " KM";
			fogText.text = SnowSeason.fog.ToString () + " %";
			humidityText.text = SnowSeason.humidity.ToString () + " %";

		} else if (season.Equals("autumn")) {

			seasonImage.sprite = AutumnSeason.image;
			temperatureText.text = AutumnSeason.temperature.ToString () + degree.ToString () + " C";
			visibilityText.text = AutumnSeason.visibilty.ToString () + " KM";
			fogText.text = AutumnSeason.fog.ToString () + " %";
			humidityText.text = AutumnSeason.humidity.ToString () + " %";

		}
	}

	// Use this for initialization
	void Start () {
		GC = FindObjectOfType<GameController>();
		uiManager = FindObjectOfType<UIManager>();
		setValues("spring");
	
		// Seeds the lock states only when no value is stored yet. Spring starts unlocked, and
		// autumn and snow start locked. Existing values are kept.
		if (!PlayerPrefs.HasKey ("autumn")) {
			PlayerPrefs.SetString("autumn","locked");
		}
		if (!PlayerPrefs.HasKey ("spring")) {
			PlayerPrefs.SetString("spring","unlocked");
		}
		if (!PlayerPrefs.HasKey ("snow")) {
			PlayerPrefs.SetString("snow","locked");
		}
	}

	/// <summary>
	/// Plays clicksound whatever clip is passed in, and only when the "Sounds" preference is
	/// exactly "True".
	/// </summary>
	void sounds(AudioClip aud)
	{if (PlayerPrefs.GetString("Sounds").Equals("True")) {
			GetComponent<AudioSource>().PlayOneShot(clicksound);
		}
	}
	/// <summary>
	/// A name other than the three seasons only plays the click. A stored state other than "locked"
	/// or "unlocked" also does nothing further.
	/// </summary>
	public void selectSeason(string name) {
		sounds (clicksound);	
		if (name == "spring") {
		
			if (PlayerPrefs.GetString(name).Equals("locked")) {
					GameObject gg = Instantiate (GC.popup);
					gg.GetComponent<PopUp> ().setPopUp ("Season Locked", "Do you want to purchase using 200 Gold?","PURCHASE","purchaseSeasonSpring");
					gg.gameObject.transform.SetParent (GC.gameObject.transform, false);

				} else if (PlayerPrefs.GetString (name).Equals ("unlocked")) {
					setValues (name);
				PlayerPrefs.SetString("GPSeason","Spring");
				GC.OpenMenu ("LevelSelection");
				// Passes the stored completed-level count minus one. With no stored key, GetInt
				// gives 0, so the value passed is -1.
				uiManager.DrawUI ("Spring", "Sniper", (PlayerPrefs.GetInt ("SpringSniper_LevelComp")-1));
				
				}
			} else if (name == "snow") {

			if (PlayerPrefs.GetString(name).Equals("locked")) {
				GameObject gg = Instantiate (GC.popup);
				gg.GetComponent<PopUp> ().setPopUp ("Season Locked", "Do you want to purchase using 200 Gold?","PURCHASE","purchaseSeasonSnow");
				gg.gameObject.transform.SetParent (GC.gameObject.transform, false);
				
			} else if (PlayerPrefs.GetString (name).Equals ("unlocked")) {
				setValues (name);
				PlayerPrefs.SetString("GPSeason","Snow");
				GC.OpenMenu ("LevelSelection");
				uiManager.DrawUI ("Snow", "Sniper", (PlayerPrefs.GetInt ("SnowSniper_LevelComp")-1));
				
			}
		} else if (name == "autumn") {

			if (PlayerPrefs.GetString(name).Equals("locked")) {
				GameObject gg = Instantiate (GC.popup);
				gg.GetComponent<PopUp> ().setPopUp ("Season Locked", "Do you want to purchase using 200 Gold?","PURCHASE","purchaseSeasonAutumn");
				gg.gameObject.transform.SetParent (GC.gameObject.transform, false);
				
			} else if (PlayerPrefs.GetString (name).Equals ("unlocked")) {
				setValues (name);
				PlayerPrefs.SetString("GPSeason","Autumn");
				
				GC.OpenMenu ("LevelSelection");
				uiManager.DrawUI ("Autumn", "Sniper", (PlayerPrefs.GetInt ("AutumnSniper_LevelComp")-1));
				
			}
		}
	}
}
