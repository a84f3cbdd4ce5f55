/*
 * Runs the main menu scene. It seeds first-run player values in PlayerPrefs, reads the XP
 * threshold for the current level from an XML resource, and keeps the header texts and bars in
 * step with the stored cash, gold, XP, level, energy and score. Each stat change goes through
 * setHeaderUI, which writes PlayerPrefs first and then redraws from the stored value. Menus fade
 * because OpenMenu sets target alphas that Update moves toward each frame, while cash and gold
 * gains count up in Update and are saved only when the count ends. Energy refills against a
 * DateTime saved in PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using ChartboostSDK;
using GoogleMobileAds.Api;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Text that UpdateLevel writes its level-up message into.
    /// </summary>
    public Text callback;
    public GameObject popup;
    public GameObject FreeCash;
    public GameObject ChristmasOffer;

    [HeaderAttribute("	UI Level & XP ")]
    [Space (10)]
    public Text lvlTxt;
    public int currentLvl = 0;
    public Text xpText;
    public int currentXp = 0;
    /// <summary>
    /// Copied from xpNeeded on each XP redraw and used as the denominator of the XP bar fill.
    /// </summary>
    public int nextTargetXp = 0;
    public Image xpBar;


    [HeaderAttribute("	UI Energy ")]
    [Space (10)]
    public int currentEnergy;
    /// <summary>
    /// Read from total_energy on each energy redraw and used as the bar denominator, while
    /// EnergyAdd and PurchaseEnergy use a fixed cap of 10.
    /// </summary>
    public int TotalEnergy;
    public Image energyBar;

    [HeaderAttribute("	UI Assets ")]
    [Space (10)]
    public Text goldTxt;
    public Text cashTxt;
    public Text scoreTxt;

    [HeaderAttribute("	UI Menues ")]
    [Space (10)]

    public GameObject GameUp;
    public GameObject GameOver;
    /// <summary>
    /// Set by readingXmlData from the xp_need entry of the node for the current level; it keeps its
    /// last value if no node matches.
    /// </summary>
    public int xpNeeded;
    public int levelNo;
    /// <summary>
    /// Last roll made by OpenChristmasOffer, from 0 to 10.
    /// </summary>
    int chrismasRandNum = 0;

    /// <summary>
    /// Task and menu panels are matched by GameObject name, and each needs a CanvasGroup because
    /// OpenTask, OpenMenu and Back read it.
    /// </summary>
    public GameObject[] Tasks;
    public GameObject[] Menues;


    /// <summary>
    /// Seconds between energy refills: 60*5 = 300 unless set otherwise in the Inspector.
    /// </summary>
    public float timeToUpdateEnergy = 60*5;
	public string CurrentMenuName = string.Empty;
    /// <summary>
    /// Seconds since the last count-up step for cash and for gold; Update resets them on each step.
    /// </summary>
    float timerCash;
    float timerGold;

    public Text EnergyTimeTxt;
    /// <summary>
    /// Seconds left in the refill wait at the last startEnergyRefilling call; it goes negative once
    /// the wait has passed.
    /// </summary>
    public float remainingTimeToUpdateEnergy = 0;


    /// <summary>
    /// CanvasGroups that Update fades toward their targets; OpenMenu sets them together with their
    /// target alphas.
    /// </summary>
    private CanvasGroup currentAlphaObj;
    private CanvasGroup preAlphaObj;

    private float nextTargetAlpha;
    private float preTargetAlpha;

    /// <summary>
    /// cashCurrent is the number on screen during a count-up, cashTarget is where it stops, and
    /// cashValue is the amount saved to PlayerPrefs when it ends; the gold fields work the same
    /// way.
    /// </summary>
    private int cashTarget, cashCurrent, cashValue;
    private int goldTarget, goldCurrent,goldValue;
    private int xpTarget, xpCurrent,xpValue;
    private int lvlTarget,lvlCurrent,lvlValue;

    /// <summary>
    /// isCounter enables the count-up block in Update, and the per-currency flags say which
    /// counters are still running.
    /// </summary>
    private bool isCounter;
    private bool isCashUpdated, isGoldUpdated, isXpUpdated, isLevelUpdated;


    //***********************Christmas offers code

    public void OpenChristmasOffer()
    {
        // Range with int bounds excludes the max, so the roll is 0 to 10; rolls 5 to 10 (6 of 11)
        // pick the all-levels offer.
        chrismasRandNum = UnityEngine.Random.Range(0,11);

        // Both offers need Christmas_All_Levels to be something other than "Done";
        // Christmas_All_Items is not read here.
        if((chrismasRandNum > 4)&&(PlayerPrefs.GetString("Christmas_All_Levels") != "Done"))
        {
            GameObject GO = Instantiate(ChristmasOffer);
            GO.GetComponent<ChristmasOffers>().setChristmasGift("Special offer","wooow! you are choosen for the great special gift of the year 2017. now you can unlock all levels. Limited Time offer.","Unlock_Levels");
            // With worldPositionStays false, the prefab keeps its layout values relative to this
            // canvas object.
            GO.transform.SetParent (this.transform, false);
        }
        else if(PlayerPrefs.GetString("Christmas_All_Levels") != "Done")
        {
            GameObject GO = Instantiate(ChristmasOffer);
            GO.GetComponent<ChristmasOffers>().setChristmasGift("Special offer","Congrats! you are choosen for the great special gift of the year 2017. now you can unlock all inventory at a time. Limited Time offer.","Unlock_Items");
            GO.transform.SetParent (this.transform, false);
        }
        else
        {
            GameObject GO = Instantiate(this.popup);
            GO.GetComponent<PopUp>().setPopUp("Sorry","No Offers available yet","Ok","ok");
            GO.name = "NoOffers";
            GO.transform.SetParent (gameObject.transform, false);
        }
    }


    //*********************** Reafing XML for scoring
	private void readingXmlData(string file)
	{
		// Parses the PlayerLevels XML text and sets xpNeeded and levelNo from the child named xp_
		// plus the stored curr_lvl.
		XmlDocument Doc = new XmlDocument();
		Doc.LoadXml(file);

		// LastChild skips an XML declaration, so this is the root element's last child, and its
		// children are the per-level entries.
		XmlNode Item = Doc.LastChild.LastChild;

		int dataCount = Item.ChildNodes.Count;
		#region READING VALUES 

		for(int i = 0; i < dataCount; i++)
		{
			XmlNode node = Item.ChildNodes.Item(i);

			// Example: with curr_lvl 3, only the child named xp_3 is read.
			if(node.Name.Equals("xp_"+PlayerPrefs.GetInt("curr_lvl").ToString()))
			{
				for(int x = 0; x < node.ChildNodes.Count; x++)
				{
					XmlNode levelNode = node.ChildNodes.Item(x);

					if(levelNode.Name == "xp_need")
					{
						// int.Parse throws on non-numeric text, which ends the read.
						xpNeeded = int.Parse(levelNode.InnerText);
					}

					else if(levelNode.Name == "player_level")
					{
						levelNo = int.Parse(levelNode.InnerText);
					}

				}

			}
		}
		#endregion
	}

    /// <summary>
    /// Drops the last five characters of Application.dataPath and then its last remaining segment;
    /// for a path ending /App.app/Data, the result is the folder holding App.app plus /Documents.
    /// The path must end in a five-character segment such as /Data.
    /// </summary>
    string GetiPhoneDocumentsPath()
    {
        string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
        path = path.Substring(0, path.LastIndexOf('/'));
        return path + "/Documents";
    }

    //*********************** Initialising Headers and Assets
	public void freeCashButton()
	{
        // Spawns the FreeCash prefab under this object; any further behaviour comes from that
        // prefab.
        GameObject GO = Instantiate(this.FreeCash);
        GO.GetComponent<RectTransform>().SetParent(this.transform,false);
        GO.name =  "FreeCash";
	}

    /// <summary>
    /// Seeds first-run values. Each key is written only when it is missing, so existing progress is
    /// kept. player_score is not seeded and reads as 0 through GetInt's default.
    /// </summary>
    private void setDefaultGamePrefs()
    {
        //total_gold
        if (!PlayerPrefs.HasKey("total_gold"))
        {
            PlayerPrefs.SetInt("total_gold", 1);
        }
        //total_cash
        if (!PlayerPrefs.HasKey("total_cash"))
        {
            PlayerPrefs.SetInt("total_cash", 50);
        }
        //total_energy
        if (!PlayerPrefs.HasKey("total_energy"))
        {
            PlayerPrefs.SetInt("total_energy", 10);
        }
        //curr_energy
        if(!PlayerPrefs.HasKey("curr_energy"))
        {
            PlayerPrefs.SetInt("curr_energy", 10);
        }
        //curr_xp
        if (!PlayerPrefs.HasKey("curr_xp"))
        {
            PlayerPrefs.SetInt("curr_xp", 0);
        }
        //curr_lvl
        if (!PlayerPrefs.HasKey("curr_lvl"))
        {
            PlayerPrefs.SetInt("curr_lvl",1);
        }
        //chritsmas all levels
        if (!PlayerPrefs.HasKey("Christmas_All_Levels"))
        {
            PlayerPrefs.SetString("Christmas_All_Levels", "NotDone");
        }
        //christmas all items
        if (!PlayerPrefs.HasKey("Christmas_All_Items"))
        {
            PlayerPrefs.SetString("Christmas_All_Items", "NotDone");
        }
    }

    /// <summary>
    /// Single entry point for stat changes. type picks the stat; value is added to its PlayerPrefs
    /// key (subtracted for energy) and the UI is redrawn from the stored value, so a value of 0
    /// only redraws. An unknown type does nothing.
    /// </summary>
    private void setHeaderUI(string type, int value)
    {
        if (type == "lvl")
        {
            PlayerPrefs.SetInt("curr_lvl", PlayerPrefs.GetInt("curr_lvl") + value);
            currentLvl = PlayerPrefs.GetInt("curr_lvl");
            lvlTxt.text = currentLvl.ToString();
        }

        if (type == "xp")
        {
            PlayerPrefs.SetInt("curr_xp", PlayerPrefs.GetInt("curr_xp") + value);
            currentXp = PlayerPrefs.GetInt("curr_xp");
            nextTargetXp = xpNeeded;
            xpText.text = currentXp.ToString() + "/" + nextTargetXp.ToString();
            xpBar.fillAmount = currentXp * 1f / nextTargetXp;

            // Level-up with carry-over. Example: xpNeeded 100, curr_xp 90 and value 30 give 120,
            // so curr_xp becomes 20 and curr_lvl rises by one.
            if (currentXp >= nextTargetXp)
            {
                int incXP = currentXp - nextTargetXp;
                PlayerPrefs.SetInt("curr_xp", incXP);
                currentXp = PlayerPrefs.GetInt("curr_xp");

                // This redraw still uses the old xpNeeded. The XML is re-read only after the level
                // step, because readingXmlData looks up xp_ plus the updated curr_lvl.
                setHeaderUI("xp", 0);
                setHeaderUI("lvl", 1);

                TextAsset gameDataXml = (TextAsset)Resources.Load("CustomData/PlayerLevels");
                readingXmlData(gameDataXml.text);

                nextTargetXp = xpNeeded;
                xpText.text = currentXp.ToString() + "/" + nextTargetXp.ToString();
                xpBar.fillAmount = currentXp * 1f / nextTargetXp;

            }
        }

        if (type == "gold")
        {
            PlayerPrefs.SetInt("total_gold", PlayerPrefs.GetInt("total_gold") + value);
            goldTxt.text = PlayerPrefs.GetInt("total_gold").ToString();
        }

        if (type == "cash")
        {
            PlayerPrefs.SetInt("total_cash", PlayerPrefs.GetInt("total_cash") + value);
            cashTxt.text = PlayerPrefs.GetInt("total_cash").ToString();
        }

        if (type == "energy")
        {
            // Energy subtracts value, so UpdateEnergy(1) spends one point and 0 just redraws.
            PlayerPrefs.SetInt("curr_energy", PlayerPrefs.GetInt("curr_energy") - value);
            currentEnergy = PlayerPrefs.GetInt("curr_energy");
            TotalEnergy = PlayerPrefs.GetInt("total_energy");

            // Clamp at zero; the recursive call with 0 redraws after the clamp.
            if (currentEnergy < 0)
            {
                PlayerPrefs.SetInt("curr_energy", 0);
                currentEnergy = PlayerPrefs.GetInt("curr_energy");
                setHeaderUI("energy", 0);
            }

            // Example: 7 of 10 fills the bar to 0.7.
            energyBar.fillAmount = currentEnergy * 1f / TotalEnergy;
        }

        if (type == "score")
        {
            PlayerPrefs.SetInt("player_score", PlayerPrefs.GetInt("player_score") + value);
            scoreTxt.text = PlayerPrefs.GetInt("player_score").ToString();
        }
    }

    void Start()
    {
        // Order matters here: defaults must exist before anything reads PlayerPrefs, and the XML
        // read must come before the xp redraw so xpNeeded is set for the bar.
        GameConstants gameData = new GameConstants();
        this.setDefaultGamePrefs();

        TextAsset gameDataXml = (TextAsset)Resources.Load("CustomData/PlayerLevels");
        readingXmlData(gameDataXml.text);

        // Passing string.Empty hides each task panel whose name is not empty.
        this.OpenTask(string.Empty);
        this.OpenMenu("MainMenu");

        // Each call with 0 only redraws its header from PlayerPrefs.
        this.setHeaderUI("cash", 0);
        this.setHeaderUI("gold", 0);
        this.setHeaderUI("xp", 0);
        this.setHeaderUI("energy", 0);
        this.setHeaderUI("lvl", 0);
        this.setHeaderUI("score", 0);


        // A GameStatus of GameUp or GameOver reopens mission selection with the matching result
        // prefab on top; any other value leaves the main menu showing.
        if (PlayerPrefs.GetString("GameStatus").Equals("GameUp"))
        {
            OpenMenu("MissionSelection");
            GameObject GO = Instantiate(this.GameUp);
            GO.name = "GameUp Menu";
            GO.transform.SetParent(this.gameObject.transform, false);
        }

        else if (PlayerPrefs.GetString("GameStatus").Equals("GameOver"))
        {
            OpenMenu("MissionSelection");
            GameObject GO = Instantiate(this.GameOver);
            GO.name = "GameUp Menu";
            GO.transform.SetParent(this.gameObject.transform, false);
        }

        // vSyncCount 0 turns VSync off, so Application.targetFrameRate governs frame pacing.
        QualitySettings.vSyncCount = 0;

        // "Done" marks the refill timer as idle, with no countdown running.
        if(!PlayerPrefs.HasKey("EnergyTimer"))
        {
            PlayerPrefs.SetString("EnergyTimer","Done");
        }

        // Below the cap of 10, start or resume the refill countdown.
        if(PlayerPrefs.GetInt("curr_energy") < 10)
        {
            startEnergyRefilling();
        }

        // Hands this canvas to IntegrationManager only when its instance exists.
        if (IntegrationManager.Instance)
        {
            IntegrationManager.Instance.setCanvas(this.gameObject);
        }

    }

	void Update()
	{
        if (Input.GetKeyUp(KeyCode.Escape))
		{
            // Back is skipped while any PopUp or Loading object exists, so Escape does not act
            // behind a dialog.
            if(!FindObjectOfType<PopUp>() && !FindObjectOfType<Loading>())
            Back();
		}

        //Counter Update

        if (isCounter)
        {
            timerCash += Time.deltaTime;
            timerGold += Time.deltaTime;

            if (isCashUpdated)
            {
                // The 0.0001 s threshold is passed on nearly every frame, so cash climbs by about
                // 10 per frame, while gold below climbs by 1 every 0.1 s.
                if (timerCash >= 0.0001f)
                {
                    timerCash = 0;
                    cashCurrent += 10;
                    cashTxt.color = Color.cyan;
                    cashTxt.text = cashCurrent.ToString();
                }

                // At the target, the real amount is saved through setHeaderUI, which rewrites the
                // text from PlayerPrefs and so corrects any overshoot. Example: total 50 with inc
                // 25 counts 60, 70, 80, then saves and shows 75.
                if (cashCurrent >= cashTarget)
                {
                    isCashUpdated = false;
                    setHeaderUI("cash", cashValue);
                    cashTxt.color = Color.white;
                    cashTarget = 0;
                    cashValue = 0;
                }
            }

            if (isGoldUpdated)
            {
                if (timerGold >= 0.1f)
                {
                    timerGold = 0;
                    goldCurrent += 1;
                    goldTxt.color = Color.cyan;
                    goldTxt.text = goldCurrent.ToString();
                }

                if (goldCurrent >= goldTarget)
                {
                    isGoldUpdated = false;
                    setHeaderUI("gold", goldValue);
                    goldTxt.color = Color.white;
                    goldTarget = 0;
                    goldValue = 0;
                }
            }
        }
        //Alpha Animation

        if(currentAlphaObj)
        {
            // MoveTowards at 10 per second makes a full fade take about 0.1 s.
            if(currentAlphaObj.alpha != nextTargetAlpha)
            currentAlphaObj.alpha = Mathf.MoveTowards(currentAlphaObj.alpha,nextTargetAlpha,Time.deltaTime*10f);
        }

        if(preAlphaObj)
        {
            if(preAlphaObj.alpha != preTargetAlpha)
            preAlphaObj.alpha = Mathf.MoveTowards(preAlphaObj.alpha,preTargetAlpha,Time.deltaTime*10f);
        }
	} 


    //*********************** Energy Refilling

    public void startEnergyRefilling()
    {
        // EnergyTimer holds either "Done" (no countdown) or a DateTime.ToBinary value saved when
        // the countdown started.
        if (PlayerPrefs.GetString("EnergyTimer") != "Done")
        {
            DateTime currTime = DateTime.Now;
            long pastTickTime = Convert.ToInt64(PlayerPrefs.GetString("EnergyTimer"));
            DateTime pastDateTime = DateTime.FromBinary(pastTickTime);
            TimeSpan diff = currTime.Subtract(pastDateTime);
            // Example: with the default 300 s and a start 120 s ago, remaining is 180 and the text
            // reads 00h 03m 00s.
            remainingTimeToUpdateEnergy = timeToUpdateEnergy - (float)diff.TotalSeconds;
            TimeSpan t = TimeSpan.FromSeconds(remainingTimeToUpdateEnergy);
            EnergyTimeTxt.text = "Remaining Time " + string.Format("{0:D2}h {1:D2}m {2:D2}s",
                            t.Hours,
                            t.Minutes,
                            t.Seconds);
            // Once the wait has passed, add 10 (EnergyAdd caps the total at 10) and mark the timer
            // idle. The text shows the time only as of this call.
            if (remainingTimeToUpdateEnergy < 1)
            {
                EnergyAdd(10);
                PlayerPrefs.SetString("EnergyTimer", "Done");
                EnergyTimeTxt.text = string.Empty;
            }

        }
        else
        {
            // No countdown is running, so start one now.
            PlayerPrefs.SetString("EnergyTimer", DateTime.Now.ToBinary().ToString());
            EnergyTimeTxt.text = string.Empty;
        }
    }

	// Open task

	public void OpenTask(string name)
	{
		// Shows the task whose GameObject name matches at once, with no fade, and hides every
		// other task and turns off its input.
		foreach(GameObject m in Tasks)
		{
			if(m.name == name)
			{
				CanvasGroup cg = m.GetComponent<CanvasGroup>();
				cg.alpha = 1;
				cg.interactable = true;
				cg.blocksRaycasts = true;
			}

			else
			{
				CanvasGroup cg = m.GetComponent<CanvasGroup>();
				cg.alpha = 0;
				cg.interactable = false;
				cg.blocksRaycasts = false;
			}
		}
	}

	// show ads

	public void ShowingAds()
	{
        // Fallback order: a Chartboost interstitial if one is cached, else a Unity Ads skippable
        // video if ready, else IntegrationManager's ShowAdmobInterstetials.
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            IntegrationManager.Instance.ShowChartBoost_Interstitial();
        }
        else if (IntegrationManager.Instance.hasUnityAds_SkippableVideo())
        {
            IntegrationManager.Instance.ShowUnity_SkipableVideo();
        }
        else
        {
            IntegrationManager.Instance.ShowAdmobInterstetials();
        }
	}

    public void Show_Chartboost()
    {
        IntegrationManager.Instance.ShowChartBoost_Interstitial();
    }

	// Open Menu

	public void OpenMenu(string name) 
	{
        // Each request is reported to analytics first, even one that is then refused.
        IntegrationManager.Instance.UpdateAnalytics(name);
        // The key joins GPSeason, GPSeries and _LevelComp. With fewer than 5 completed levels, the
        // store and inventory menus are refused with a popup and the method returns before any
        // menu changes. A missing key reads as 0.
        if(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries")+"_LevelComp") < 5)
        {
            if (name.Equals("PlayerStore"))
            {
                GameObject GO = Instantiate(this.popup);
                GO.GetComponent<PopUp>().setPopUp("Access Denied", "you will be able to purchase availbe inventory after 3rd level completeion", "Ok", "ok");
                GO.name = "PlayerStoreAccess";
                GO.transform.SetParent(gameObject.transform, false);
                return;
            }else if (name.Equals("InventorySelection"))
            {
                GameObject GO = Instantiate(this.popup);
                GO.GetComponent<PopUp>().setPopUp("Access Denied", "you will be able to use your availbe inventory after 3rd level completeion", "Ok", "ok");
                GO.name = "PlayerStoreAccess";
                GO.transform.SetParent(gameObject.transform, false);
                return;
            }
        }
        // Opening Settings also shows a Chartboost interstitial.
        if (name.Equals("Settings"))
        {
            IntegrationManager.Instance.ShowChartBoost_Interstitial();
        }
        // The matching menu fades in and takes input at once, and any other menu at exactly full
        // alpha fades out. Only one fade-out CanvasGroup is tracked: the last fully visible one in
        // Menues.
        foreach (GameObject m in Menues) 
		{
			if(m.name == name) 
			{
                CanvasGroup cg = m.GetComponent<CanvasGroup>();
				currentAlphaObj = cg;
				nextTargetAlpha = 1;

				cg.interactable = true;
				cg.blocksRaycasts = true;
			}

			else if(m.GetComponent<CanvasGroup>().alpha == 1) 
			{
                CanvasGroup cg = m.GetComponent<CanvasGroup>();
				preAlphaObj = cg;
				preTargetAlpha = 0;

				cg.interactable = false;
				cg.blocksRaycasts = false;
			}
		}
	}

	// back button

	public void Back() 
	{
		// Acts on the first menu in Menues at full alpha: MainMenu asks to exit, and each listed
		// sub-menu returns to MainMenu. A visible menu whose name is not listed is passed over,
		// and the loop moves to the next visible one.
		foreach(GameObject m in Menues)
		{
            if(m.GetComponent<CanvasGroup>().alpha == 1)
            {
                if (m.name == "MainMenu")
                {
                    // Prevents a second Exit popup; the popup's quit action belongs to PopUp.
                    if (!GameObject.Find("Exit") && !FindObjectOfType<Loading>())
                    {
                        GameObject GO = Instantiate(this.popup);
                        GO.name = "Exit";
                        GO.GetComponent<RectTransform>().SetParent(this.transform, false);
                        GO.GetComponent<PopUp>().setPopUp("Exit", "Do you want to exit?", "Yes", "quit");
                        IntegrationManager.Instance.ShowUnity_SkipableVideo();
                    }
                    break;
                }
                else if (m.name == "MissionSelection")
                {
                    OpenMenu("MainMenu");
                    break;
                }

                else if (m.name == "Tasks")
                {
                    OpenMenu("MainMenu");
                    break;
                }


                else if (m.name == "GunStore")
                {
                    OpenMenu("MainMenu");
                    break;
                }

                else if (m.name == "PlayerStore")
                {
                    OpenMenu("MainMenu");
                    break;
                }

                else if (m.name == "InventorySelection")
                {
                    OpenMenu("MainMenu");
                    break;
                }

                else if (m.name == "MoreGames")
                {
                    OpenMenu("MainMenu");
                    break;
                }

                else if (m.name == "GameStore")
                {
                    OpenMenu("MainMenu");
                    break;
                }
                else if (m.name == "Settings")
                {
                    OpenMenu("MainMenu");
                    break;
                }
            }
		}
	}

    /// <summary>
    /// Starts an animated cash gain. PlayerPrefs changes only when Update's count reaches
    /// cashTarget, so buyFromCash sees the old total until then.
    /// </summary>
    public void UpdateCash(int inc)
    {
        isCounter = true;

        cashCurrent = PlayerPrefs.GetInt("total_cash");
        cashTarget = PlayerPrefs.GetInt("total_cash") + inc;
        isCashUpdated = true;
        cashValue = inc;
    }

    /// <summary>
    /// Same count-up as UpdateCash, applied to gold at 1 step per 0.1 s.
    /// </summary>
    public void UpdateGold(int inc)
    {
        isCounter = true;

        goldCurrent = PlayerPrefs.GetInt("total_gold");
        goldTarget = PlayerPrefs.GetInt("total_gold") + inc;
        goldValue = inc;

        isGoldUpdated = true;
    }

    public void UpdateEnergy(int inc)
    {
        // Spends energy, because setHeaderUI subtracts inc.
        setHeaderUI("energy", inc);
    }

    public void PurchaseEnergy()
    {
        // Only shows a popup. The 100-cash check deducts nothing, and the energyPurchase action
        // string goes to PopUp.
        if(PlayerPrefs.GetInt("curr_energy") < 10)
        {
            print("Energy : " + PlayerPrefs.GetInt("curr_energy"));

            if(PlayerPrefs.GetInt("total_cash") >= 100)
            {
                GameObject GO = Instantiate(this.popup);
                GO.name = "EnergyPurchase";
                GO.GetComponent<PopUp>().setPopUp("Purchase Energy","Click 'OK' to purchase 1 Energy for 100 Cash.","OK","energyPurchase");
                GO.gameObject.transform.SetParent(this.gameObject.transform, false);
            }
            else
            {
                GameObject GO = Instantiate(this.popup);
                GO.name = "NotEnoughCash";
                GO.GetComponent<PopUp>().setPopUp("Insufficient Cash","Get contracts and earn more cash","OK","ok");
                GO.gameObject.transform.SetParent(this.gameObject.transform, false);
            }
        }
        else
        {
            GameObject GO = Instantiate(this.popup);
            GO.name = "EnergyPurchase";
            GO.GetComponent<PopUp>().setPopUp("Energy FULL","You are now fully reloaded! Go and get the new mission.","OK","ok");
            GO.gameObject.transform.SetParent(this.gameObject.transform, false);
        }
    }


    /// <summary>
    /// Adds energy, caps the stored value at 10, then redraws with a change of 0.
    /// </summary>
    public void EnergyAdd(int inc)
    {
        PlayerPrefs.SetInt("curr_energy", PlayerPrefs.GetInt("curr_energy") + inc);

        if(PlayerPrefs.GetInt("curr_energy") > 10)
        {
            PlayerPrefs.SetInt("curr_energy",10);
        }

        setHeaderUI("energy", 0);
    }

    public void UpdateXP(int inc)
    {
        setHeaderUI("xp", inc);
    }

    public void UpdateLevel(int inc)
    {
        // The message shows inc, the number of levels added.
        callback.text = "Level " + inc + " Up";
        setHeaderUI("lvl", inc);
    }

    public void UpdateScore(int inc)
    {
        setHeaderUI("score", inc);
    }

    /// <summary>
    /// Deducts cost only when the balance covers it (an equal balance is allowed and leaves 0) and
    /// returns whether it did. On false nothing changes, and the caller decides what to show, such
    /// as NotEnoughCash.
    /// </summary>
    public bool buyFromCash(int cost)
    {
        if (cost <= PlayerPrefs.GetInt("total_cash"))
        {
            PlayerPrefs.SetInt("total_cash", PlayerPrefs.GetInt("total_cash") - cost);
            setHeaderUI("cash", 0);
            return true;
        }
        return false;
    }

    public void NotEnoughCash()
    {
        GameObject GO = Instantiate(this.popup);
        GO.name = "NotEnoughCash";
        GO.GetComponent<PopUp>().setPopUp("Insufficient Cash", "You have insufficient cash, purchase cash pack from the store", "OK", "ok");
        GO.gameObject.transform.SetParent(this.gameObject.transform, false);
    }

    public void NotEnoughGold()
    {
        GameObject GO = Instantiate(this.popup);
        GO.name = "NotEnoughCash";
        GO.GetComponent<PopUp>().setPopUp("Insufficient Gold", "You have insufficient gold, purchase gold pack from the store", "OK", "ok");
        GO.gameObject.transform.SetParent(this.gameObject.transform, false);
    }

    /// <summary>
    /// Same rule as buyFromCash, applied to total_gold.
    /// </summary>
    public bool buyFromGold(int cost)
    {
        if (cost <= PlayerPrefs.GetInt("total_gold"))
        {
            PlayerPrefs.SetInt("total_gold", PlayerPrefs.GetInt("total_gold") - cost);
            setHeaderUI("gold", 0);
            return true;
        }

        return false;
    }
}
