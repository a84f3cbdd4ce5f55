/*
 * Drives a generic popup whose title, message, button label and action string are set after it is
 * created. Pressing its button runs PopUpAction, which branches on that action string. The
 * branches spend or grant cash and gold through GameController, write PlayerPrefs flags, open
 * store menus, chain to a new popup or quit the app. Nearly all of them end by destroying the
 * popup through closePopUp. Sounds play only when the Sounds preference is the string True.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUp : MonoBehaviour
{
    public Text title;
    public Text msg;
    public Text buttonText;

    public string action;

    public AudioClip clicked;
    public AudioClip popupSound;

    // Use this for initialization
    private void Start()
    {
        Sound(popupSound);
    }

    /// <summary>
    /// Needs an AudioSource on the same object; if the Sounds key was never set, GetString returns
    /// an empty string and nothing plays.
    /// </summary>
    private void Sound(AudioClip aud)
    {
        if (PlayerPrefs.GetString("Sounds").Equals("True"))
        {
            GetComponent<AudioSource>().PlayOneShot(aud);
        }
    }

    /// <summary>
    /// The act string is what PopUpAction matches on, so it must be one of the literal values
    /// checked there; any other value makes the button only play the click sound.
    /// </summary>
    public void setPopUp(string label, string des, string btnText, string act)
    {
        action = act;
        title.text = label;
        msg.text = des;
        buttonText.text = btnText;
    }

    public void PopUpAction()
    {
        Sound(clicked);

        if (action.Equals("quit"))
        {
            // Saves the quit time in DateTime binary form. Time.time is seconds since startup, so
            // 3725 seconds formats as 01h 02m 05s. TimeSpan.Hours is only the hours component, so
            // a 25-hour session shows 01h.
            PlayerPrefs.SetString("NowDate", System.DateTime.Now.ToBinary().ToString());
            System.TimeSpan t = System.TimeSpan.FromSeconds(Time.time);
            string session = string.Format("{0:D2}h {1:D2}m {2:D2}s",
                    t.Hours,
                    t.Minutes,
                    t.Seconds);

            string lvl = "";
            // The completed-level count is stored under a key built from the current season and
            // series preferences. The reported level is one less, so a stored 4 is logged as On
            // Level_3.
            int levelCont = PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason") + PlayerPrefs.GetString("GPSeries") + "_LevelComp");
            lvl = " On Level_" + (levelCont - 1).ToString();
            string label = "Game Session "+session;
            IntegrationManager.Instance.UpdateAnalytics("Game Status", "Quit", lvl+" "+label, 1);
            closePopUp();
            Application.Quit();
        }
        else if (action.Equals("review"))
        {
            PlayerPrefs.SetString("Review", "Done");
            // Marks the review as done, then opens the store page built from this app's bundle
            // identifier.
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier);
            closePopUp();
        }
        else if (action.Equals("RewardedVideo"))
        {
            closePopUp();
        }
        else if (action.Equals("energyLowForPlay"))
        {
            FindObjectOfType<GameController>().PurchaseEnergy();
            closePopUp();
        }
        else if (action.Equals("hint"))
        {
            PlayerPrefs.SetString("Hint", "Done");
            closePopUp();
        }
        else if (action.Equals("sens"))
        {
            FindObjectOfType<GamePlayController>().setPauseStatus(false);
            closePopUp();
        }
        else if (action.Equals("ok"))
        {
            closePopUp();
        }
        else if (action.Equals("energyPurchase"))
        {

            // One energy costs 100 cash; with cash below 100 nothing happens and the popup stays
            // open. At 10 or more energy the popup rewrites itself into an OK popup instead of
            // charging.
            if (PlayerPrefs.GetInt("total_cash") >= 100)
            {
                if (PlayerPrefs.GetInt("curr_energy") >= 10)
                {
                    setPopUp("Energy FULL", "Enjoy your hunt!", "OK", "ok");
                }
                else
                {

                    FindObjectOfType<GameController>().UpdateCash(-100);
                    FindObjectOfType<GameController>().EnergyAdd(1);
                    closePopUp();
                }
            }
        }
        else if (action.Equals("nogold"))
        {

            // Both store branches open the GameStore menu first, then select the gold or cash pack
            // list in InappStore.
            FindObjectOfType<GameController>().GetComponent<GameController>().OpenMenu("GameStore");
            FindObjectOfType<InappStore>().GetComponent<InappStore>().showPack("GoldPacks");
            closePopUp();
        }
        else if (action.Equals("addreward"))
        {

            FindObjectOfType<GameController>().GetComponent<GameController>().UpdateCash(100);
            closePopUp();
        }
        else if (action.Equals("nocash"))
        {

            FindObjectOfType<GameController>().GetComponent<GameController>().OpenMenu("GameStore");
            FindObjectOfType<InappStore>().GetComponent<InappStore>().showPack("CashPacks");
            closePopUp();
        }
        else if (action.Equals("purchaseSeasonAutumn"))
        {

            // The autumn unlock costs 200 gold and records the unlocked flag. With less gold, a
            // new nogold popup is spawned under the GameController object so its YES leads to the
            // gold packs, and this popup is destroyed.
            if (PlayerPrefs.GetInt("total_gold") >= 200)
            {
                FindObjectOfType<GameController>().GetComponent<GameController>().UpdateGold(-200);
                PlayerPrefs.SetString("autumn", "unlocked");
                closePopUp();
            }
            else
            {
                GameObject pop = Instantiate(FindObjectOfType<GameController>().popup);

                pop.GetComponent<PopUp>().setPopUp("Not Enough Gold", "Do you want to purchase Gold packs?", "YES", "nogold");
                pop.transform.SetParent(FindObjectOfType<GameController>().gameObject.transform, false);
                closePopUp();
            }
        }
        else if (action.Equals("purchaseSeasonSnow"))
        {

            // Same 200-gold flow as autumn, writing the snow flag instead.
            if (PlayerPrefs.GetInt("total_gold") >= 200)
            {
                FindObjectOfType<GameController>().UpdateGold(-200);
                PlayerPrefs.SetString("snow", "unlocked");
                closePopUp();
            }
            else
            {
                GameObject pop = Instantiate(FindObjectOfType<GameController>().popup);
                pop.GetComponent<PopUp>().setPopUp("Not Enough Gold", "Do you want to purchase Gold packs?", "YES", "nogold");
                pop.transform.SetParent(FindObjectOfType<GameController>().gameObject.transform, false);
                closePopUp();
            }
        }
        else if (action.Equals("addcash200"))
        {

            // Each addcash branch grants its fixed amount and sets Login to NotDone.
            FindObjectOfType<GameController>().UpdateCash(200);
            PlayerPrefs.SetString("Login", "NotDone");
            closePopUp();
        }
        else if (action.Equals("addcash400"))
        {

            FindObjectOfType<GameController>().UpdateCash(400);
            PlayerPrefs.SetString("Login", "NotDone");
            closePopUp();
        }
        else if (action.Equals("addcash600"))
        {

            FindObjectOfType<GameController>().UpdateCash(600);
            PlayerPrefs.SetString("Login", "NotDone");
            closePopUp();
        }
        else if (action.Equals("addcash800"))
        {

            FindObjectOfType<GameController>().UpdateCash(800);
            PlayerPrefs.SetString("Login", "NotDone");
            closePopUp();
        }
        else if (action.Equals("addcash1000"))
        {

            FindObjectOfType<GameController>().UpdateCash(1000);
            PlayerPrefs.SetString("Login", "NotDone");
            closePopUp();
        }
        else if (action.Equals("addcash1200"))
        {

            FindObjectOfType<GameController>().UpdateCash(1200);
            PlayerPrefs.SetString("Login", "NotDone");
            closePopUp();
        }
        else if (action.Equals("addcash1400"))
        {

            FindObjectOfType<GameController>().UpdateCash(1400);
            PlayerPrefs.SetString("Login", "NotDone");
            closePopUp();
        }
        else if (action.Equals("AK 47") || action.Equals("M 16")
            || action.Equals("HK MP5") || action.Equals("M 107")
            || action.Equals("MK 11") || action.Equals("M4A 1"))
        {
            // For weapon actions, the action string itself is the gun name handed to GunStore
            // after the GunStore menu opens.
            FindObjectOfType<GameController>().OpenMenu("GunStore");
            FindObjectOfType<GunStore>().openGunName(action);
            closePopUp();
        }
    }

    public void closePopUp()
    {
        // Whichever way closePopUp is reached, a sens popup unpauses gameplay before it is
        // destroyed.
        if (action.Equals("sens"))
        {
            FindObjectOfType<GamePlayController>().setPauseStatus(false);
            Destroy(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
