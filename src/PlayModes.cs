/*
 * Runs the play-mode panel for two level series: index 0 is the rifle series, titled "Sniper
 * Series", and index 1 is the shotgun series, titled "Assault Series". Start parses each series'
 * level table from an XML resource into its GameSeries entry. It then derives each series' current
 * level from the stored completion progress and lets Load draw the series named by the
 * "CurrentSeries" preference. The drawing methods fill the texts, the weather icon and the
 * required-gun sprite for the current level, and they set seriesName. PlayGame uses seriesName to
 * pick the rewards and write the level setup keys, then loads the gameplay scene. GameSeries needs
 * at least two inspector entries, because indices 0 and 1 are fixed in the code.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System;//Type 
using System.IO;
using System.Xml.XPath;
using System.Text;

public class PlayModes : MonoBehaviour {
	[System.Serializable]
	public class series
	{
		public enum type
		{
			Rifle,
			Shot_Gun
			
		}
		public type Series_type;

		public Text panel_title_series;
		public Text panel_currentLevelText;

		public Text panel_currentObjText;
		public Text panel_currentCashRewardText;
		public Text panel_currentGoldRewardText;
		public Text panel_currentGunText;
		public Image weatherIcon;
		public Image panel_currentGun;
		public Sprite[] myGuns;

		public Sprite equip;
		public Sprite equiped;
		public Button equipBtn;
		/// <summary>
		/// Each level node that has a weather element overwrites this, so after a read it holds the
		/// weather of the last such level, not the current one.
		/// </summary>
		public string  weatherName;
		[Header("\tXML data")]
		[Space(10)]
		public int[] level_number;
		public string[] level_objectives;
		public int[] level_reward_cash;
		public int[] level_reward_gold;
		public string[] level_gun_type;
		/// <summary>
		/// Specials
		/// </summary>
		public int[] xp;
		[Header("\tMain Button")]
		[Space(10)]
		public Text currentLevel_info;
		public Sprite[] normalBtn;
		public Sprite[] pressedBtn;
		public Button mainButton;

		
	}
	/// <summary>
	/// Each reader overwrites this with its own level count, so after Start it holds the shotgun
	/// count.
	/// </summary>
	int size;

	public AudioClip click;
	public series[] GameSeries;

	public Button PlayGameBtn;

	public Sprite sunnyIcon;
	public Sprite cloudyIcon;

    public Button SniperSeriesBtn;
    public Button AssaultSeriesBtn;


    public GunStore GS;
	public GameController GC;
	public GameObject LoadingObj;

	private string gunName;
	/// <summary>
	/// The series PlayGame launches. Start loads it from the preference, and whichever drawing
	/// method ran last overwrites it.
	/// </summary>
	private string seriesName;

	/// <summary>
	/// Plays the click only when the "Sounds" preference is exactly "True". It needs an AudioSource
	/// on the same GameObject.
	/// </summary>
	public void SoundsPlay(){
		if (PlayerPrefs.GetString("Sounds").Equals("True")) {
			GetComponent<AudioSource>().PlayOneShot(click);
		}
	}

    /// <summary>
    /// Seeds both level keys with 1 on first run, so any code reading them before Start finds a
    /// valid level.
    /// </summary>
    void Awake()
    {
        if (!PlayerPrefs.HasKey("CurrentRifleLevel"))
        {
            PlayerPrefs.SetInt("CurrentRifleLevel", 1);
        }
        if (!PlayerPrefs.HasKey("CurrentShotgunLevel"))
        {
            PlayerPrefs.SetInt("CurrentShotgunLevel", 1);
        }
    }

	public void Start () {

		GS = FindObjectOfType<GunStore> ().GetComponent<GunStore> ();
		GC = FindObjectOfType<GameController> ().GetComponent<GameController>();
		// Both series must be parsed before the clamps below, which read level_number.Length as
		// the upper bound.
		TextAsset textXml = Resources.Load ("CustomData/RifleSeries") as TextAsset;
		readingDataRifle (textXml.text);
		
		TextAsset textXml2 = Resources.Load ("CustomData/ShotgunSeries") as TextAsset;
		readingDataShotgun (textXml2.text);
		if (!PlayerPrefs.HasKey("CurrentRifleLevel"))
		{
			PlayerPrefs.SetInt("CurrentRifleLevel", 1);
		}
		if (!PlayerPrefs.HasKey("CurrentShotgunLevel"))
		{
			PlayerPrefs.SetInt("CurrentShotgunLevel", 1);
		}
		// The current level follows the progress the sniper level stores per series when a level is won.
		PlayerPrefs.SetInt("CurrentRifleLevel", Mathf.Clamp(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + "Primary_LevelComp") - 1, 1, GameSeries[0].level_number.Length));
		PlayerPrefs.SetInt("CurrentShotgunLevel", Mathf.Clamp(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + "Support_LevelComp") - 1, 1, GameSeries[1].level_number.Length));

		// Debug output of the progress and equipment keys.
		print("Main Rifle " + PlayerPrefs.GetInt("CurrentRifleLevel"));
		print("Main Shotgun " + PlayerPrefs.GetInt("CurrentShotgunLevel"));
		print("Main " + PlayerPrefs.GetString("CurrentSeries"));
		print("shotgun  " + PlayerPrefs.GetString("current_shotgun"));
		print("rifle  " + PlayerPrefs.GetString("current_rifle"));

        // Load recognizes only "rifle" or "shotgun". Any other stored value makes it draw nothing.
        if (!PlayerPrefs.HasKey("CurrentSeries"))
        {
            PlayerPrefs.SetString("CurrentSeries", "rifle");
        }
        seriesName = PlayerPrefs.GetString("CurrentSeries");
        Load();
	}
	/// <summary>
	/// Reads an optional override file whose name is appended straight onto persistentDataPath with
	/// no separator added, plus ".xml".
	/// </summary>
	void checkFileExists_rifle(string file){
		if (File.Exists((getPath(file)+".xml"))) {
			readingDataRifle(File.ReadAllText(getPath(file)+".xml"));
		}
	}
	void checkFileExists_shotgun(string file){
		if (File.Exists((getPath(file)+".xml"))) {
			readingDataShotgun(File.ReadAllText(getPath(file)+".xml"));
		}
	}
	
	string getPath(string name){
		return Application.persistentDataPath+name;
	}
	/// <summary>
	/// Drops the last five characters of dataPath (the "/Data" segment), then everything from the
	/// last '/' (the app bundle folder), and appends "/Documents".
	/// </summary>
	string GetiPhoneDocumentsPath()
	{
		// Your game has read+write access to /var/mobile/Applications/XXXXXXXXXXXXXXXXXXXXXXXXXXXXXX/Documents 
		// Application.dataPath returns
		// /var/mobile/Applications/XXXXXXXXXXXXXXXXXXXXXXXXXXXXXX/myappname.app/Data 
		string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
		// Strip "/Data" from path 
		path = path.Substring(0, path.LastIndexOf('/'));
		return path + "/Documents";
	}
	public void Load()
	{
		if (PlayerPrefs.GetString("CurrentSeries").Equals ("rifle")) {
			DrawingUI_rifle();
		}
		else if (PlayerPrefs.GetString("CurrentSeries").Equals ("shotgun")) {
			DrawingUI_shotgun();
		}
	}
	/// <summary>
	/// Takes the document's last child (the root element), then its last child, as the level list.
	/// Each child of that list is one level, whose child elements are matched by name. Unknown
	/// names are ignored, a missing element leaves 0 or null in its slot, and non-numeric text
	/// makes Int32.Parse throw. The arrays are reallocated on every call, so a second read replaces
	/// all earlier data.
	/// </summary>
	void readingDataRifle(string file){
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (file);
		XmlNode gameLevelsNode = doc.LastChild.LastChild;// this well give only <GameLevels>
		int  c = gameLevelsNode.ChildNodes.Count;
		size = c;
		GameSeries [0].level_number = new int[size];
		GameSeries [0].level_objectives = new string[size];
		GameSeries [0].level_reward_cash = new int[size];
		GameSeries [0].level_reward_gold = new int[size];
		GameSeries [0].level_gun_type = new string[size];
		GameSeries [0].xp = new int[size];

		for (int i = 0; i < c; i++) {
			XmlNode level = gameLevelsNode.ChildNodes.Item (i);
			int cc = level.ChildNodes.Count;
			for (int j = 0; j < cc; j++) {
				XmlNode levelInfoNode = level.ChildNodes.Item (j);
				if(levelInfoNode.Name == "number"){
					GameSeries [0].level_number [i] = System.Int32.Parse(levelInfoNode.InnerText);
				}
				if(levelInfoNode.Name == "objective"){
					GameSeries [0].level_objectives [i] = levelInfoNode.InnerText.ToString();
				}
				if(levelInfoNode.Name == "reward_cash"){
					GameSeries [0].level_reward_cash [i] = System.Int32.Parse(levelInfoNode.InnerText);
				}
				if(levelInfoNode.Name == "reward_gold"){
					GameSeries [0].level_reward_gold [i] = System.Int32.Parse(levelInfoNode.InnerText);
				}
				if(levelInfoNode.Name == "gun"){
					GameSeries [0].level_gun_type [i] = levelInfoNode.InnerText.ToString();
				}
				if(levelInfoNode.Name == "weather"){
					GameSeries [0].weatherName  = levelInfoNode.InnerText.ToString();
				}
                if (levelInfoNode.Name == "xp")
                {
                    GameSeries[0].xp[i] = System.Int32.Parse(levelInfoNode.InnerText);
                }
               

			}
		}

	}
	/// <summary>
	/// Same parsing as readingDataRifle, but it fills GameSeries[1].
	/// </summary>
	void readingDataShotgun(string file){
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (file);
		XmlNode gameLevelsNode = doc.LastChild.LastChild;// this well give only <GameLevels>
		int  c = gameLevelsNode.ChildNodes.Count;
		size = c;
		GameSeries [1].level_number = new int[size];
		GameSeries [1].level_objectives = new string[size];
		GameSeries [1].level_reward_cash = new int[size];
		GameSeries [1].level_reward_gold = new int[size];
		GameSeries [1].level_gun_type = new string[size];
		GameSeries [1].xp = new int[size];

		for (int i = 0; i < c; i++) {
			XmlNode level = gameLevelsNode.ChildNodes.Item (i);
			int cc = level.ChildNodes.Count;
			for (int j = 0; j < cc; j++) {
				XmlNode levelInfoNode = level.ChildNodes.Item (j);
				if(levelInfoNode.Name == "number"){
					GameSeries [1].level_number [i] = System.Int32.Parse(levelInfoNode.InnerText);
				}
				if(levelInfoNode.Name == "objective"){
					GameSeries [1].level_objectives [i] = levelInfoNode.InnerText.ToString();
				}
				if(levelInfoNode.Name == "reward_cash"){
					GameSeries [1].level_reward_cash [i] = System.Int32.Parse(levelInfoNode.InnerText);
				}
				if(levelInfoNode.Name == "reward_gold"){
					GameSeries [1].level_reward_gold [i] = System.Int32.Parse(levelInfoNode.InnerText);
				}
				if(levelInfoNode.Name == "gun"){
					GameSeries [1].level_gun_type [i] = levelInfoNode.InnerText.ToString();
				}
				if(levelInfoNode.Name == "weather"){
					GameSeries [1].weatherName  = levelInfoNode.InnerText.ToString();
				}
                if (levelInfoNode.Name == "xp")
                {
                    GameSeries[1].xp[i] = System.Int32.Parse(levelInfoNode.InnerText);
                }
			}
			
		}
		
	}

	/// <summary>
	/// Same click behaviour as SoundsPlay, for buttons wired to this name.
	/// </summary>
	public void BtnAction(){
		if (PlayerPrefs.GetString("Sounds").Equals("True")) {
			GetComponent<AudioSource>().PlayOneShot(click);
		}
	}


	/// <summary>
	/// Checks energy, stores the rewards and level setup for the chosen series, charges energy
	/// through GameController and opens the loading screen for the "GamePlay" scene.
	/// </summary>
	public void PlayGame(){
		if (PlayerPrefs.GetString("Sounds").Equals("True")) {
			GetComponent<AudioSource>().PlayOneShot(click);
		}
        // With energy at 0 or below, or the key missing, it shows a purchase popup and returns
        // before any preference changes.
        if (PlayerPrefs.GetInt("curr_energy") <= 0)
        {
			GC = FindObjectOfType<GameController>().GetComponent<GameController>();
			GameObject OBJ1 = Instantiate(GC.popup);
			OBJ1.GetComponent<PopUp>().setPopUp("Low Energy", "Do you want to Fill energy? or wait for 15 minutes!", "PURCHASE", "energyLowForPlay");
			OBJ1.gameObject.transform.SetParent(GC.gameObject.transform, false);
            return;
        }
        // Persists the choice so Load redraws this same series when the panel comes back.
        PlayerPrefs.SetString("CurrentSeries", seriesName);
		
		if (seriesName.Equals ("rifle")) {
			// For example, level 1 reads element 0. The stored level must stay within 1 to the
			// level count.
			PlayerPrefs.SetInt("CashReward", GameSeries[0].level_reward_cash[PlayerPrefs.GetInt("CurrentRifleLevel")-1]);
			PlayerPrefs.SetInt("GoldReward", GameSeries[0].level_reward_gold[PlayerPrefs.GetInt("CurrentRifleLevel")-1]);
			PlayerPrefs.SetInt("XpReward", GameSeries[0].xp[PlayerPrefs.GetInt("CurrentRifleLevel")-1]);
		}
		else if (seriesName.Equals ("shotgun")) {
			PlayerPrefs.SetInt("CashReward", GameSeries[1].level_reward_cash[PlayerPrefs.GetInt("CurrentShotgunLevel")-1]);
			PlayerPrefs.SetInt("GoldReward", GameSeries[1].level_reward_gold[PlayerPrefs.GetInt("CurrentShotgunLevel")-1]);
		    PlayerPrefs.SetInt("XpReward", GameSeries[1].xp[PlayerPrefs.GetInt("CurrentShotgunLevel")-1]);
		}
		// The sniper level reads its series, level, targets and time under the keys GamePlayController reads.
		int level = PlayerPrefs.GetInt(seriesName.Equals ("rifle") ? "CurrentRifleLevel" : "CurrentShotgunLevel");
		XmlDocument doc = new XmlDocument ();
		// Parses the same resource Start read, so this level node matches the entry shown in the
		// panel.
		doc.LoadXml ((Resources.Load (seriesName.Equals ("rifle") ? "CustomData/RifleSeries" : "CustomData/ShotgunSeries") as TextAsset).text);
		// Item(level - 1) selects the current level's node. Counts, main target and time are read
		// from the resulting Levels object into the GP keys below.
		GameDataReader.Levels data = new GameDataReader.Levels (doc.LastChild.LastChild.ChildNodes.Item (level - 1));
		PlayerPrefs.SetString("GPSeries", seriesName.Equals ("rifle") ? "Primary" : "Support");
		// Uses the same season plus "Primary" or "Support" prefix that Start reads through
		// "_LevelComp".
		string key = PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries");
		PlayerPrefs.SetInt(key + "_Level", level);
		// Progress only moves forward. With progress 3, starting level 3 raises it to 4. With
		// progress 6, replaying level 3 leaves it at 6, so Start still computes level 5.
		if (PlayerPrefs.GetInt(key + "_LevelComp") <= level) PlayerPrefs.SetInt(key + "_LevelComp", level + 1);
		PlayerPrefs.SetInt("GPChiefs", data.Chiefs);
		PlayerPrefs.SetInt("GPCommandors", data.Commandors);
		PlayerPrefs.SetInt("GPSoldiers", data.Soldiers);
		PlayerPrefs.SetInt("GPRangers", data.Rangers);
		PlayerPrefs.SetString("GPTarget", data.MainTarget);
		PlayerPrefs.SetFloat("GPTime", data.LevelTime);
        GC.UpdateEnergy(1);
        GameObject mobj_load = Instantiate(LoadingObj);
        mobj_load.GetComponent<Loading>().levelName("GamePlay");
        mobj_load.gameObject.transform.SetParent(GC.gameObject.transform, false);
        // Adds the time spent since this scene loaded onto the running "Timer" total.
        PlayerPrefs.SetFloat("Timer", PlayerPrefs.GetFloat("Timer") + Time.timeSinceLevelLoad);
	}
	#region DrawingUI_rifle
	/// <summary>
	/// Reads the rifle level with a default of 1 and uses level minus one as the index into every
	/// array.
	/// </summary>
	public void DrawingUI_rifle(){
		GameSeries [0].panel_title_series.text = "Sniper Series";//Rifle Series
		// Shows position over total. For example, level number 3 of 20 levels gives "3/20".
		GameSeries [0].panel_currentLevelText.text = GameSeries[0].level_number[PlayerPrefs.GetInt("CurrentRifleLevel",1)-1].ToString()+"/"+GameSeries[0].level_number.Length.ToString();
		GameSeries [0].currentLevel_info.text = GameSeries[0].level_number[PlayerPrefs.GetInt("CurrentRifleLevel",1)-1].ToString()+"/"+GameSeries[0].level_number.Length.ToString();
		GameSeries [0].panel_currentObjText.text = GameSeries[0].level_objectives[PlayerPrefs.GetInt("CurrentRifleLevel",1)-1].ToString();
		GameSeries [0].panel_currentCashRewardText.text = GameSeries[0].level_reward_cash[PlayerPrefs.GetInt("CurrentRifleLevel",1)-1].ToString();
		GameSeries [0].panel_currentGoldRewardText.text = GameSeries[0].level_reward_gold[PlayerPrefs.GetInt("CurrentRifleLevel",1)-1].ToString();
		// Any weather other than exactly "sunny" or "cloudy" leaves the previous icon in place.
		if (GameSeries [0].weatherName.Equals ("sunny")) {
			GameSeries[0].weatherIcon.sprite = sunnyIcon;
		}else if (GameSeries [0].weatherName.Equals ("cloudy")) {
			GameSeries[0].weatherIcon.sprite = cloudyIcon;
		}
		// Makes PlayGame launch the rifle series next.
		seriesName="rifle";

		//MyGuns[]
		foreach(Sprite item in GameSeries[0].myGuns)
		{
			// A sprite name must equal the level's gun text exactly. If none matches, the gun
			// panel, the equip button and the play button keep their earlier state.
			if(item.name == GameSeries[0].level_gun_type[PlayerPrefs.GetInt("CurrentRifleLevel")-1] ){
				GameSeries[0].panel_currentGun.sprite = item;
				GameSeries[0].panel_currentGunText.text = "Required "+ GameSeries [0].level_gun_type[PlayerPrefs.GetInt("CurrentRifleLevel")-1];

				//Equipment
				if(!PlayerPrefs.GetString("current_rifle").Equals("none")){
					GameSeries[0].equipBtn.image.sprite =  GameSeries [0].equiped;
					GameSeries[0].equipBtn.interactable = false;

					PlayGameBtn.interactable = true;
				}else{
					GameSeries[0].equipBtn.image.sprite =  GameSeries [0].equip;
					GameSeries[0].equipBtn.interactable = true;
					gunName = item.name;

					PlayGameBtn.interactable = false;
				}
			}
		}
	
	}
	#endregion
	#region DrawingUI_shotgun
	/// <summary>
	/// Mirrors DrawingUI_rifle using GameSeries[1] and the shotgun keys, reading
	/// "CurrentShotgunLevel" without a default.
	/// </summary>
	public void DrawingUI_shotgun(){
		GameSeries [1].panel_title_series.text = "Assault Series";//ShotGun Series
		GameSeries [1].panel_currentLevelText.text = GameSeries[1].level_number[PlayerPrefs.GetInt("CurrentShotgunLevel")-1].ToString()+"/"+GameSeries[1].level_number.Length.ToString();
		GameSeries [1].currentLevel_info.text = GameSeries[1].level_number[PlayerPrefs.GetInt("CurrentShotgunLevel")-1].ToString()+"/"+GameSeries[1].level_number.Length.ToString();
		GameSeries [1].panel_currentObjText.text = GameSeries[1].level_objectives[PlayerPrefs.GetInt("CurrentShotgunLevel")-1].ToString();
		GameSeries [1].panel_currentCashRewardText.text = GameSeries[1].level_reward_cash[PlayerPrefs.GetInt("CurrentShotgunLevel")-1].ToString();
		GameSeries [1].panel_currentGoldRewardText.text = GameSeries[1].level_reward_gold[PlayerPrefs.GetInt("CurrentShotgunLevel")-1].ToString();
		if (GameSeries [1].weatherName.Equals ("sunny")) {
			GameSeries[1].weatherIcon.sprite = sunnyIcon;
		}else if (GameSeries [1].weatherName.Equals ("cloudy")) {
			GameSeries[1].weatherIcon.sprite = cloudyIcon;
		}
		seriesName="shotgun";
		//MyGuns[]
		foreach(Sprite item in GameSeries [1].myGuns)
		{
			if(item.name == GameSeries[1].level_gun_type [PlayerPrefs.GetInt("CurrentShotgunLevel")-1]){
				GameSeries[1].panel_currentGun.sprite = item;
				GameSeries[1].panel_currentGunText.text = "Required "+ GameSeries [1].level_gun_type[PlayerPrefs.GetInt("CurrentShotgunLevel")-1];

				//Equipment
				if(!PlayerPrefs.GetString("current_shotgun").Equals("none")){
					GameSeries[1].equipBtn.image.sprite =  GameSeries [1].equiped;
					GameSeries[1].equipBtn.interactable = false;
					PlayGameBtn.interactable = true;
				}else{
					GameSeries[1].equipBtn.image.sprite =  GameSeries [1].equip;
					GameSeries[1].equipBtn.interactable = true;
					gunName = item.name;
					PlayGameBtn.interactable = false;
				}
			}
		}
		
	}
	#endregion
}
