/*
 * Runs a free-reward panel that pays a fixed amount of cash or gold once a countdown ends, and
 * also offers a rewarded video. Start rebuilds the countdown from two PlayerPrefs keys, a saved
 * timestamp and a saved number of seconds left, and Update ticks it down each frame until
 * canCollectReward turns true. CollectTimerReward pays through GameController, then restarts the
 * countdown and writes both keys. OpenPanel and ClosePanel show or hide Panels entries by
 * GameObject name and type out each panel's title. Closing MainPanel saves the time still left and
 * destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FreeCashPanel : MonoBehaviour
{
    private Animator anim;

    public enum rewards
    {
        Cash,
        Gold
    }
    public rewards RewardType;

    public Text FreeCashTimeTxt;

    public enum tapjoycontents
    {
        Offerwall,
        Video,
        Interstitial
    }


    /// <summary>
    /// Full countdown length in seconds, written to the RewardTimer pref at first launch and after
    /// each collection.
    /// </summary>
    public float TimeInSecondsToRewardAfter = 1800f;

    public int TimerReward = 100;
    public int videoReward = 100;

    public GameObject TapJoyPanel;

    /// <summary>
    /// Seconds left until the timer reward can be collected; held at 0 once it is collectable.
    /// </summary>
    private float rewardTime;


    public DateTime CurrentTime;
    public DateTime PreviousTime;
    private DateTime OldDate;

    private DateTime currentDate;
    private TimeSpan Difference;
    /// <summary>
    /// Turned true by Start or Update when rewardTime runs out and back to false by
    /// CollectTimerReward; it gates both the payout and the countdown in Update.
    /// </summary>
    private bool canCollectReward;


    [System.Serializable]
    public class PanelSystem
    {
        public GameObject panel;
        public Text TitleMsg;
        public float msgSpeed = 0.2f;

        public void Enable()
        {
            panel.SetActive(true);
        }
        public void Disable()
        {
            panel.SetActive(false);
        }
        /// <summary>
        /// Clears the title, then adds one character every msgSpeed seconds, so "Free Cash" (9
        /// characters) at 0.2 takes 1.8 seconds to appear.
        /// </summary>
        public System.Collections.IEnumerator typeMessage(string message)
        {
            TitleMsg.text = string.Empty;
            foreach (char c in message)
            {
                yield return new WaitForSeconds(msgSpeed);
                TitleMsg.text += c;
            }
        }
    }

    public PanelSystem[] Panels;
    private string tempMsg;

    public void TapJoyRewards()
    {
    }

    public void TJPanel(bool enable)
    {
        if (TapJoyPanel != null)
        {
            TapJoyPanel.SetActive(enable);
        }
    }

    public void VideoRewards()
    {
        //Unity Ads//
        if (IntegrationManager.Instance.hasUnityAds_RewardedVideo())
        {
            // Passes the reward type name ("Cash" or "Gold") and the amount on to
            // IntegrationManager; nothing happens when no rewarded video is available.
            IntegrationManager.Instance.ShowUnityAds_RewardedVideo(RewardType.ToString(), videoReward);
        }
    }

    public void CollectTimerReward()
    {
        if (canCollectReward)
        {
            if (RewardType == rewards.Cash)
            {
                GameController GC = FindObjectOfType<GameController>();
                GC.UpdateCash(TimerReward);
            }
            else if (RewardType == rewards.Gold)
            {
                GameController GC = FindObjectOfType<GameController>();
                GC.UpdateGold(TimerReward);
            }
            OpenPanel("TimerRewardPanel_No_Timer");
            canCollectReward = false;

            // Resets the stored countdown to full length and stamps the current time, so the next
            // Start measures elapsed time from this collection.
            PlayerPrefs.SetFloat("RewardTimer", TimeInSecondsToRewardAfter);
            PlayerPrefs.SetString("LastGameTime", (System.DateTime.Now.ToBinary()).ToString());

            // Reads back the full length, and Update counts down from it because canCollectReward
            // is now false.
            rewardTime = PlayerPrefs.GetFloat("RewardTimer");
        }
        else
        {
            OpenPanel("TimerRewardPanel_timer_running");
        }
    }

    private void Start()
    {
        //if there's an animator, ready it for startup, otherwise continue without it
        #region Animator Check
        if (GetComponentInChildren<Animator>())
        {
            anim = GetComponentInChildren<Animator>();
        }
        #endregion
        //player has played before?
        //if not, this is their first play, add time now
        if (!PlayerPrefs.HasKey("LastGameTime"))
        {
            // The time is kept as the DateTime.ToBinary long written as a string, and the else
            // branch below parses it back the same way.
            PlayerPrefs.SetString("LastGameTime", (System.DateTime.Now.ToBinary()).ToString());
        }

        // player has not collected thier reward timer, win them some cash now.
        if (!PlayerPrefs.HasKey("RewardTimer"))
        {
            //reset timer, they need to wait after this first reward
            PlayerPrefs.SetFloat("RewardTimer", TimeInSecondsToRewardAfter);
            //win now!
            canCollectReward = true;
            //no time!
            rewardTime = 0f;
            //change panel details
            FreeCashTimeTxt.text = "Collect!\n" + TimerReward.ToString() + " " + RewardType.ToString();
        }
        else // reward timer pref exists, player must wait for reward
        {
            currentDate = System.DateTime.Now;

            long temp = Convert.ToInt64(PlayerPrefs.GetString("LastGameTime"));

            DateTime oldDate = DateTime.FromBinary(temp);

            Difference = currentDate.Subtract(oldDate);
            // The pref holds the seconds left at the saved moment, so elapsed time is subtracted
            // from it: with 1800 left and 600 seconds away, 1200 remain; with 2000 seconds away
            // the result is -200 and the reward becomes collectable.
            rewardTime = PlayerPrefs.GetFloat("RewardTimer") - Convert.ToSingle(Difference.TotalSeconds);
            if (rewardTime > 0f)
            {
                //no rewards yet
                canCollectReward = false;
            }
            else
            {
                //reward now!
                canCollectReward = true;
                //no time!
                rewardTime = 0f;
                //change panel details
                FreeCashTimeTxt.text = "Collect!\n" + TimerReward.ToString() + " " + RewardType.ToString();
            }
        }
        //standard set up
        if (TapJoyPanel != null)
        {
            TapJoyPanel.SetActive(false);
        }

        // Difference is still a zero TimeSpan here when the first-launch branch ran.
        print("================================================================");
        print("reward time : " + rewardTime.ToString());
        print("Last game time : " + PlayerPrefs.GetString("LastGameTime"));
        print("Difference : " + Convert.ToSingle(Difference.TotalSeconds));
        print("Reward Time Pref : " + PlayerPrefs.GetFloat("RewardTimer"));
        print("================================================================");

        // MainPanel is opened last, and OpenPanel never disables it afterwards.
        OpenPanel("MainPanel");
    }

    void Update()
    {
        if (canCollectReward == false)
        {
            if (rewardTime > 0f)
            {
                // The countdown drops by frame time and is shown as hours, minutes and seconds, so
                // 3725 seconds reads "01h 02m 05s".
                rewardTime -= Time.deltaTime;
                TimeSpan timeS = TimeSpan.FromSeconds(rewardTime);
                FreeCashTimeTxt.text = "Collect In:\n" + string.Format("{0:D2}h {1:D2}m {2:D2}s", timeS.Hours, timeS.Minutes, timeS.Seconds);
            }
            else
            {
                // Clamps any overshoot below zero so the saved and shown values stay at 0.
                rewardTime = 0f;
                FreeCashTimeTxt.text = "Collect!\n" + TimerReward.ToString() + " " + RewardType.ToString();
                canCollectReward = true;
            }
        }
    }

    /// <summary>
    /// Opens and populates the relevant panel
    /// </summary>
    /// <param name="name"></param>
    public void OpenPanel(string name)
    {
        tempMsg = string.Empty;
        // The matching panel is enabled and its title typed, while every other panel except
        // MainPanel is disabled. If no name matches, those panels just close, and a matched name
        // with no case below types an empty title.
        foreach (PanelSystem P in Panels)
        {
            if (P.panel.name.Equals(name))
            {
                P.Enable();
                if (name.Equals("TapjoyPanel"))
                {
                    tempMsg = "Complete offers to earn \n Free Cash";
                }
                else if (name.Equals("VideoCashPanel"))
                {
                    tempMsg = "Watch video to earn \n" + videoReward.ToString() + " " + RewardType.ToString();
                }
                else if (name.Equals("TimerRewardPanel_timer_running"))
                {
                    // Copies the countdown text as it is at this moment, so this title does not
                    // keep ticking.
                    tempMsg = "Earn " + TimerReward.ToString() + " " + RewardType.ToString() + " FREE! \n" + FreeCashTimeTxt.text + "\n \n Watch Video or Complete offer to earn more Cash";
                }
                else if (name.Equals("TimerRewardPanel_No_Timer"))
                {
                    tempMsg = "Congratulations!\n You have earned " + TimerReward.ToString() + " " + RewardType.ToString() + "\nCome back in: \n 30m 00s";
                }
                else if (name.Equals("MainPanel"))
                {
                    tempMsg = "Free Cash";
                }

                setTitleMessage(P, tempMsg);
            }
            else
            {
                //don't close the main panel
                if (P.panel.name != "MainPanel")
                    P.Disable();
            }
        }
    }

    /// <summary>
    /// Closes a panel
    /// </summary>
    /// <param name="name"></param>
    public void ClosePanel(string name)
    {
        foreach (PanelSystem P in Panels)
        {
            if (P.panel.name.Equals(name))
            {
                P.Disable();
                // Stops every title coroutine on this component, not only the one for the closed
                // panel.
                StopAllCoroutines();
                #region Animation Trigger "In"
                /// just to make sure when leaving, we do a clean up of our prefs and stuff
                if (name.Equals("MainPanel"))
                {
                    if (anim != null)
                    {
                        anim.SetTrigger("In");
                    }

                    if (canCollectReward == false)
                    {
                        // Only a running countdown is saved, as the seconds left plus the current
                        // time, which Start later subtracts from. When the reward is already
                        // collectable, the values from the last collection stay in place.
                        PlayerPrefs.SetString("LastGameTime", (System.DateTime.Now.ToBinary()).ToString());
                        PlayerPrefs.SetFloat("RewardTimer", rewardTime);
                    }

                    // Destroys the whole object, so the prefs are all that carries the timer to
                    // the next Start.
                    Destroy(gameObject);
                }
                #endregion
            }
        }
    }
    /// <summary>
    /// The typing coroutine runs on this MonoBehaviour because PanelSystem is a plain serializable
    /// class and cannot start one itself.
    /// </summary>
    private void setTitleMessage(PanelSystem CurrentPanel, string TitleMessage) //play title message of panel based on panel type
    {
        StartCoroutine(CurrentPanel.typeMessage(TitleMessage));
    }
}
