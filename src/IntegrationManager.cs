using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

using System.Collections.Generic;
using System;
using System.Xml.Serialization;

using UnityEngine;
using UnityEngine.UI;

using System.Collections;
using System.Collections.Generic;

using UnityEngine.Advertisements;
using ChartboostSDK;
using Heyzap;
using SA.Common.Pattern;


public class IntegrationManager:MonoBehaviour {
	
	
	
	public bool NeedPopup;
	public GameObject CanvasObj;
	public GameObject PopUpObj;
	public bool hasUnityAds;
	public bool hasGoogleMobileAds;
	public bool hasHeyzappAds;
	public bool hasChartboostAds;
	public bool hasLocalNotification;
	public bool hasAnalytics;
	public bool hasInappPurchases;

	
	//Create instance of this manager.
	protected static IntegrationManager _instance=null;
	public static IntegrationManager Instance
	{
		get
		{
			if(_instance==null)
			{
				_instance=FindObjectOfType(typeof(IntegrationManager)) as IntegrationManager;
			}
			return _instance;
		}
	}
	
	//Don`t destroy this game object
	static bool ObjCreated = false;
	void Awake()
	{
		if (!ObjCreated)
		{
			DontDestroyOnLoad (gameObject);
			ObjCreated = true;
		} 
		else 
		{
			Destroy (gameObject);
		}
	}
	public void setCanvas(GameObject _parent)
	{
		CanvasObj=_parent;
	}
	
	void Start()
	{
		if(hasAnalytics)
		{
			StartGoogleAnalytics();
		}	
		//ADMOB BY UNITY
		if(hasGoogleMobileAds)
		{
			StartAdmob();
		}
		//Unity ads
		if(hasUnityAds)
		{
			StartUnityAds();
		}
		//HeyZappAds
		if(hasHeyzappAds)
		{
			StartHeyzApp();
		}
		//Local Notifications
		if(hasLocalNotification)
		{
			LoadLaunchNotification();
			LocalNotifications();
		}
		//Inapps Initiate
		if(hasInappPurchases)
		{
			UM_InAppPurchaseManager.Client.Connect();
		}
		//ChartBoost Ads
		if(hasChartboostAds)
		{
			StartChartboost();
			Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		}
		if(hasServices)
		{
			if(Singleton<UM_GameServiceManager>.Instance.ConnectionSate != UM_ConnectionState.CONNECTED) 
			{
				Singleton<UM_GameServiceManager>.Instance.Connect();
			}
		}
	}

#region Admob

	[System.Serializable]
	public class myPlatform
	{
		public typeOfPlatform PlatformType;
		[HideInInspector]
		public string Name="Google Mobile Ads";
		[Space(10)]
		[Tooltip("Please enter the Banner ads ID ~AldeVia")]
		public string AdmobBannerID=string.Empty;
		[Space(10)]
		[Tooltip("Please enter the Admob interstitial ads ID ~AldeVia")]
		public string AdmobInterstetialID=string.Empty;
		[Space(10)]
		[Tooltip("Please enter the Admob rewarded video ads ID ~AldeVia")]
		public string AdmobRewardedVideoID=string.Empty;

		public string getBannerID()
		{
			return AdmobBannerID;
		}
		public string getInterstitialID()
		{
			return AdmobInterstetialID;
		}
		public string getRewardedID()
		{
			return AdmobRewardedVideoID;
		}

		public enum typeOfPlatform
		{
			Google=0,
			Windows=1,
			IOS=2
		};
	}

	[Header("\t***Google Ads Settings***")]
	public myPlatform[] Settings;
	
	public void StartAdmob()
	{
		int i;
		for(i=0;i<Settings.Length;i++)
		{
			if(Settings[i].PlatformType== myPlatform.typeOfPlatform.Google)
			{
				GoogleMobileAdSettings.Instance.Android_BannersUnitId = Settings[i].getBannerID(); 
				GoogleMobileAdSettings.Instance.Android_InterstisialsUnitId = Settings[i].getInterstitialID();
				GoogleMobileAdSettings.Instance.Android_RewardedVideoAdUnitId = Settings[i].getRewardedID();
			}
			else if(Settings[i].PlatformType== myPlatform.typeOfPlatform.IOS)
			{
				GoogleMobileAdSettings.Instance.IOS_BannersUnitId = Settings[i].getBannerID(); 
				GoogleMobileAdSettings.Instance.IOS_InterstisialsUnitId = Settings[i].getInterstitialID();
				GoogleMobileAdSettings.Instance.IOS_RewardedVideoAdUnitId = Settings[i].getRewardedID();
			}
			else if(Settings[i].PlatformType== myPlatform.typeOfPlatform.Windows)
			{
				GoogleMobileAdSettings.Instance.WP8_BannersUnitId = Settings[i].getBannerID(); 
				GoogleMobileAdSettings.Instance.WP8_InterstisialsUnitId = Settings[i].getInterstitialID();
				GoogleMobileAdSettings.Instance.WP8_RewardedVideoAdUnitId = Settings[i].getRewardedID();
			}
		}
		
		
		UM_AdManager.ResetActions();
		UM_AdManager.Init();
		UM_AdManager.StartInterstitialAd();
		UM_AdManager.LoadInterstitialAd();
 
		banner = UM_AdManager.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
	}

	int banner;

	public UnityEngine.UI.Text BannerValuestatus;
	public void ShowBanner()
	{
		UM_AdManager.ShowBanner(banner);
	}
	public void HideBanner()
	{
		UM_AdManager.HideBanner(banner);
	}
	public void ShowAdmobInterstetials() 
	{	
		UM_AdManager.ShowInterstitialAd();
		UM_AdManager.LoadInterstitialAd();
	}
	public void ShowAdmobRewardedVideo()
	{}
#endregion

#region UnityAds	
	[Tooltip("Please enter the Unity ID according to your plateform ~AldeVia")]
	public string UnityAds_AndroidID=string.Empty;
	public string UnityAds_iOSID=string.Empty;
	public string UnityAds_zoneID=string.Empty;
	[Space(10)]
	[Header("\t***Unity Ads Settings***")]
	public bool UnityTestAds=true;
	
	public void StartUnityAds()
	{
		string gameid=null;
#if UNITY_IOS
		gameid=UnityAds_iOSID;
#else
		gameid=UnityAds_AndroidID;
#endif
		if (String.IsNullOrEmpty(gameid)) {
			UnityEngine.Debug.LogError ("Failed to initialize Unity Ads. Game ID is null or empty.");
		} else if (!Advertisement.isSupported) {
			UnityEngine.Debug.LogWarning ("Unable to initialize Unity Ads. Platform not supported.");
		} else if (Advertisement.isInitialized) {
			UnityEngine.Debug.Log ("Unity Ads is already initialized.");
		} else { 
			UnityEngine.Debug.Log (string.Format ("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameid, UnityTestAds ? "enabled" : "disabled"));
			if (UnityTestAds)
				Advertisement.Initialize (gameid, UnityTestAds);
			else
				Advertisement.Initialize (gameid);
		}
	}
	private int _value;
	private string _reward;
	
	public bool hasUnityAds_SkippableVideo()
	{
		return Advertisement.IsReady ();
	}
	
	public bool hasUnityAds_RewardedVideo()
	{
		return Advertisement.IsReady (UnityAds_zoneID);
	}
	
	public void ShowUnity_SkipableVideo()
	{ 
		if (Advertisement.IsReady ()) 
		{	
			Advertisement.Show ();
		} 
	}
	public void ShowUnityAds_RewardedVideo(string typeOfReward,int valueOfReward) 
	{
		if (Advertisement.IsReady (UnityAds_zoneID)) {
			_value=valueOfReward;
			_reward=typeOfReward;
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show (UnityAds_zoneID, options);
		}
	}
	public void ShowUnityAds_RewardedVideo() 
	{
		if (Advertisement.IsReady (UnityAds_zoneID)) {
			_value=0;
			_reward=string.Empty;
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show (UnityAds_zoneID, options);
		}
	}
	void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			if(_reward=="Cash")
			{
				GameController tempGame=FindObjectOfType<GameController>();
				tempGame.UpdateCash(_value);
			}
			else if(_reward=="Gold")
			{
				GameController tempGame=FindObjectOfType<GameController>();
				tempGame.UpdateGold(_value);
			}
			else if(_reward=="DoubleReward")
			{
				GameUp control=FindObjectOfType<GameUp>();
				control.doubleReward("completed");
			}	
			if(NeedPopup)
			{
				GameObject myPopUp=Instantiate (PopUpObj);
				myPopUp.name="MyPopup";
				myPopUp.transform.SetParent(CanvasObj.transform,false);
				string temp="You have completed the video, collect your "+_value.ToString()+" "+_reward+" reward";
				myPopUp.GetComponent<PopUp>().setPopUp("Get your reward",temp,"Collect","ok");
			}
			
			string temp3="Unity Ads "+_reward+" On Level_"+(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp")-1).ToString()+" Reward="+_value.ToString();
			UpdateAnalytics("RewardedVideoAds","Completed",temp3);
			break;
		case ShowResult.Skipped:
			
			if(_reward=="DoubleReward")
			{
				GameUp control=FindObjectOfType<GameUp>();
				control.doubleReward("incomplete");
			}
			if(NeedPopup)
			{
				GameObject myPopUp=Instantiate (PopUpObj);
				myPopUp.name="MyPopup";
				myPopUp.transform.SetParent(CanvasObj.transform,false);
				myPopUp.GetComponent<PopUp>().setPopUp("Video Skipped","You have skipped the video, try again ","OK","ok");
			}
			string temp4="Unity Ads "+_reward+" On Level_"+(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp")-1).ToString()+" Reward="+_value.ToString();
			UpdateAnalytics("RewardedVideoAds","Skipped",temp4);
			break;
		case ShowResult.Failed:
			if(_reward=="DoubleReward")
			{
				GameUp control=FindObjectOfType<GameUp>();
				control.doubleReward("failed");
			}
			if(NeedPopup)
			{
				GameObject myPopUp=Instantiate (PopUpObj);
				myPopUp.name="MyPopup";
				myPopUp.transform.SetParent(CanvasObj.transform,false);
				myPopUp.GetComponent<PopUp>().setPopUp("Video Failed","Check you internet connection ","OK","ok");
			}
			string temp5="Unity Ads "+_reward+" On Level_"+(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp")-1).ToString()+" Reward="+_value.ToString();
			UpdateAnalytics("RewardedVideoAds","Failed",temp5);
			break;
		}
	}
#endregion

#region Heyzapp	
	[Space(10)]
	[Header("\t***Heyzapp Ads Settings***")]
	public string HeyzappID=string.Empty;
	public void StartHeyzApp()
	{
		if(HeyzappID!=string.Empty)
		{
			Heyzap.HeyzapAds.Start(HeyzappID,HeyzapAds.FLAG_NO_OPTIONS);
			HeyzappFetch();
		}
	}
	public void HeyzappFetch()
	{
		HZInterstitialAd.Fetch();
		HZIncentivizedAd.Fetch();
	}
	
	public void ShowHeyzApp_SkipableVideo_Or_Interstitial()
	{
		if (HZInterstitialAd.IsAvailable()) 
		{
			HZInterstitialAd.Show();
		}
		else
		{	
			HZInterstitialAd.Fetch();
		}
	}
	public bool isHeyzapAd_Skippable_Available()
	{
		return HZInterstitialAd.IsAvailable();
		
	}
	
	public bool isHeyzapAd_Rewarded_Available()
	{
		return HZIncentivizedAd.IsAvailable();
	}
	public void ShowHeyzApp_RewardsVideo(string typeOfReward,int valueOfReward) 
	{
		if (HZIncentivizedAd.IsAvailable()) 
		{
			HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
				if ( adState.Equals("incentivized_result_complete") ) {
					if(typeOfReward.Equals("Cash"))
					{
						GameController tempGame=FindObjectOfType<GameController>();
						tempGame.UpdateCash(valueOfReward);
					}
					else if(typeOfReward.Equals("Gold"))
					{
						GameController tempGame=FindObjectOfType<GameController>();
						tempGame.UpdateGold(valueOfReward);
					}
					else if(typeOfReward.Equals("Coin"))
					{}
					else
					{
						if(typeOfReward=="DoubleReward")
						{
							GameUp control=FindObjectOfType<GameUp>();
							control.doubleReward("completed");
						}
					}
					if(NeedPopup)
					{
						GameObject myPopUp=Instantiate (PopUpObj);
						myPopUp.name="MyPopup";
						myPopUp.transform.SetParent(CanvasObj.transform,false);
						string temp="You have completed the video, collect your "+valueOfReward.ToString()+" "+typeOfReward+" reward";
						myPopUp.GetComponent<PopUp>().setPopUp("Get your reward",temp,"Collect","ok");
					}
					string temp3="Heyzapp Ads "+typeOfReward+" On Level_"+(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp")-1).ToString()+" Reward="+valueOfReward.ToString();
					UpdateAnalytics("RewardedVideoAds","Completed",temp3);
				}
				if ( adState.Equals("incentivized_result_incomplete") ) {

					if(typeOfReward=="DoubleReward")
					{
						GameUp control=FindObjectOfType<GameUp>();
						control.doubleReward("incomplete");
					}
					string temp4="Heyzapp Ads "+typeOfReward+" On Level_"+(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp")-1).ToString()+" Reward="+valueOfReward.ToString();
					UpdateAnalytics("RewardedVideoAds","Incompleted",temp4);
				}
			};
			HZIncentivizedAd.SetDisplayListener(listener);
			HZIncentivizedAd.Show();
		}
		else
		{
			if(typeOfReward=="DoubleReward")
			{
				GameUp control=FindObjectOfType<GameUp>();
				control.doubleReward("failed");
			}
			if(NeedPopup)
			{
				GameObject myPopUp=Instantiate (PopUpObj);
				myPopUp.name="MyPopup";
				myPopUp.transform.SetParent(CanvasObj.transform,false);
				myPopUp.GetComponent<PopUp>().setPopUp("Video Unavailable","Ad Not available, try agin later!","OK","ok");
			}
		}
		
		HZIncentivizedAd.Fetch();
	}
	
	public void ShowHeyzApp_RewardsVideo() 
	{
		if (HZIncentivizedAd.IsAvailable()) 
		{
			HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
				if ( adState.Equals("incentivized_result_complete") ) {
					if(NeedPopup)
					{
						GameObject myPopUp=Instantiate (PopUpObj);
						myPopUp.name="MyPopup";
						myPopUp.transform.SetParent(CanvasObj.transform,false);
						myPopUp.GetComponent<PopUp>().setPopUp("Get your reward","You have completed the video, collect your reward of (Heyzap)","Collect","ok");
					}
				}
				if ( adState.Equals("incentivized_result_incomplete") ) {
					if(NeedPopup)
					{
						GameObject myPopUp=Instantiate (PopUpObj);
						myPopUp.name="MyPopup";
						myPopUp.transform.SetParent(CanvasObj.transform,false);
						myPopUp.GetComponent<PopUp>().setPopUp("Video incompleted","Check you internet connection (heyzapp)","OK","ok");
					}
				}
			};
			HZIncentivizedAd.SetDisplayListener(listener);
			HZIncentivizedAd.Show();
		}
		else if(NeedPopup)
		{
			GameObject myPopUp=Instantiate (PopUpObj);
			myPopUp.name="MyPopup";
			myPopUp.transform.SetParent(CanvasObj.transform,false);
			myPopUp.GetComponent<PopUp>().setPopUp("Video Unavailable","Ad Not available, try agin later!","OK","ok");
		}
		HZIncentivizedAd.Fetch();
	}

#endregion

#region Special Calling
	public void SpecialAdsCalling()
	{
		if (HZInterstitialAd.IsAvailable()) 
		{
			HZInterstitialAd.Show();
		} 
		else if(Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.cacheInterstitial(CBLocation.Default);
			Chartboost.showInterstitial(CBLocation.Default);
		}
		else if (Advertisement.IsReady ()) 
		{	
			Advertisement.Show ();
		}
	}
#endregion

#region Analytics		
	[Space(10)]
	[Header("\t***Google Analytics Settings***")]
	[Tooltip("Please enter the Google Analytics Tracking ID ~AldeVia")]
	public string AnalyticsID=string.Empty;
	public void StartGoogleAnalytics()
	{
		SA.Analytics.Google.Manager.SetTrackingId (AnalyticsID);
	}
	
	public void UpdateAnalytics(string ScreenName)
	{
		SA.Analytics.Google.Manager.Client.SendScreenHit(ScreenName);
	}
	
	public void UpdateAnalytics(string Cat,string Act,string Label,int value=1)
	{
		SA.Analytics.Google.Manager.Client.SendEventHit(Cat, Act, Label, value);
	}
#endregion

#region AppsManager	

	[System.Serializable]
	public class InAppsManager
	{
		public Consumable[] Consumable;
		public NonConsumable[] NonConsumable;
	}

	[System.Serializable]
	public class Consumable
	{
		public string BundleID;
		public int Cash;
		public int Coins;
	}

	[System.Serializable]
	public class NonConsumable
	{
		public string BundleID;
		public string PlayerPrefs;
	}

	[Header("\t***In-App Purchases Settings***")]
	[Space(10)]
	private int inapp;

	void OnConnectFinished(UM_BillingConnectionResult result) 
	{
		if (result.isSuccess) 
		{
			if(NeedPopup)
			{
				GameObject myPopUp=Instantiate (PopUpObj);
				myPopUp.name="MyPopup";
				myPopUp.transform.SetParent(CanvasObj.transform,false);
				myPopUp.GetComponent<PopUp>().setPopUp("Billing Initiated Success","Successful to purchased (inapp)","OK","ok");
			}
		}
		else
		{
			if(NeedPopup)
			{
				GameObject myPopUp=Instantiate (PopUpObj);
				myPopUp.name="MyPopup";
				myPopUp.transform.SetParent(CanvasObj.transform,false);
				myPopUp.GetComponent<PopUp>().setPopUp("Billing Initiated Failed","Failed to purchased (inapp)","OK","ok");
			}
		}
	}
	
	
	void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) 
	{
		UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;
		
		if (result.isSuccess) 
		{
			if(NeedPopup)
			{
				GameObject myPopUp=Instantiate (PopUpObj);
				myPopUp.name="MyPopup";
				myPopUp.transform.SetParent(CanvasObj.transform,false);
				string temp="Successful purchased: "+result.product.id+" =>Success (Inapp)";
				myPopUp.GetComponent<PopUp>().setPopUp("Purchase success",temp,"OK","ok");
			}
			string temp2=result.product.id+" On Level_"+(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp")-1).ToString();
			UpdateAnalytics("Inapp Store","Purchased",temp2);
		}
		else 
		{
			if(NeedPopup)
			{
				GameObject myPopUp=Instantiate (PopUpObj);
				myPopUp.name="MyPopup";
				myPopUp.transform.SetParent(CanvasObj.transform,false);
				string temp="Successful purchased: "+result.product.id+" =>Failed (Inapp)";
				myPopUp.GetComponent<PopUp>().setPopUp("Purchase Failed",temp,"OK","ok");
			}
			string temp2=result.product.id+" On Level_"+(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp")-1).ToString();
			UpdateAnalytics("Inapp Store","Unpurchased",temp2);
		}
	}
	
	public void TestPurchase()
	{
		
		if(UM_InAppPurchaseManager.Client.IsConnected)
		{
			UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
			AndroidInAppPurchaseManager.Instance.Purchase ("android.test.Purchased");
		}
		else
		{
			if(NeedPopup)
			{
				GameObject myPopUp=Instantiate (PopUpObj);
				myPopUp.name="MyPopup";
				myPopUp.transform.SetParent(CanvasObj.transform,false);
				string temp="Inapp manager not initiated (Inapp)";
				myPopUp.GetComponent<PopUp>().setPopUp("Error",temp,"OK","ok");
			}
		}
	}
	public void Purchase_NonConsumable(string InAppID)
	{
		
		if(UM_InAppPurchaseManager.Client.IsConnected)
		{
			if(UM_InAppPurchaseManager.Client.IsProductPurchased(InAppID))
			{
				if(NeedPopup)
				{
					GameObject myPopUp=Instantiate (PopUpObj);
					myPopUp.name="MyPopup";
					myPopUp.transform.SetParent(CanvasObj.transform,false);
					string temp="You have already purchased this product: "+InAppID+" (Inapp)";
					myPopUp.GetComponent<PopUp>().setPopUp("Already purchased",temp,"OK","ok");
				}
			}
			else
			{
				UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
				UM_InAppPurchaseManager.Client.Purchase(InAppID);
			}
		}
		else
		{
			if(NeedPopup)
			{
				GameObject myPopUp=Instantiate (PopUpObj);
				myPopUp.name="MyPopup";
				myPopUp.transform.SetParent(CanvasObj.transform,false);
				string temp="Inapp manager not initiated (Inapp)";
				myPopUp.GetComponent<PopUp>().setPopUp("Error",temp,"OK","ok");
			}
		}
	}
	public void Purchase_Consumable(string InAppID)
	{
		if(UM_InAppPurchaseManager.Client.IsConnected)
		{
			UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.Client.Purchase(InAppID);
		}
		else
		{
			if(NeedPopup)
			{
				GameObject myPopUp=Instantiate (PopUpObj);
				myPopUp.name="MyPopup";
				myPopUp.transform.SetParent(CanvasObj.transform,false);
				string temp="Inapp manager not initiated (Inapp)";
				myPopUp.GetComponent<PopUp>().setPopUp("Error",temp,"OK","ok");
			}
		}
	}
	public string getLocalizePrice(string ProductID)
	{
		string temp=string.Empty;
		temp=AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(ProductID).LocalizedPrice;
		return temp;
	}
#endregion	

#region Local Notification
	[System.Serializable]
	public class NotificationManager
	{
		public string Description;
		public int  Seconds;
		public bool isRewarded;

		public enum rType
		{
			Cash=0,
			Gold=1,
			Coins=2
		};
		
		public rType TypeOfReward;
		
		public int  ValueRewards;
		
	}
	[Space(10)]
	[Tooltip("Please create the notification that you want to be in your game.Also it has settings fo rewards after this notification ~AldeVia")]
	[Header("\t***Local Notifications Settings***")]
	public NotificationManager[] notificationmanager;
	
	public void LocalNotifications()  
	{
		for(int i=0;i<notificationmanager.Length;i++)
		{
			Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification (Application.productName, notificationmanager[i].Description, notificationmanager[i].Seconds);
		}
	}

	private void LoadLaunchNotification() {
		Singleton<AndroidNotificationManager>.Instance.OnNotificationIdLoaded  += OnNotificationIdLoaded;
		Singleton<AndroidNotificationManager>.Instance.LocadAppLaunchNotificationId();
	}

	private void OnApplicationQuit()
	{
		TimeSpan mytime=TimeSpan.FromSeconds(Time.time);
		string mySessionTime=string.Format("{0:D2}h {1:D2}m {2:D2}s", mytime.Hours,mytime.Minutes,mytime.Seconds);
		string temp=" On Level_"+(PlayerPrefs.GetInt(PlayerPrefs.GetString("GPSeason")+PlayerPrefs.GetString("GPSeries")+"_LevelComp")-1).ToString()+" Game Session "+mySessionTime;
		UpdateAnalytics("Game Status","Quit",temp);
	}
	void OnNotificationIdLoaded(int notificationid)  
	{
		if(NeedPopup &&  notificationid >= 1)
		{
			GameObject myPopUp=Instantiate (PopUpObj);
			myPopUp.name="MyPopup";
			myPopUp.transform.SetParent(CanvasObj.transform,false);
			myPopUp.GetComponent<PopUp>().setPopUp("Notification ","App was laucnhed with notification id: "+notificationid+" (Local Notifications)","OK","ok");
		}
	}
#endregion

#region SocialSharing
	[Space(10)]
	[Header("\t***Social Sharing Settings***")]
	public bool CanShare=true;
	
	[TextArea]public string Description;
	public Texture2D ShareTexture;

	public enum typeOfSharing{Native_Text,Native_ScreenShot,Facebook_Text,Facebook_ScreenShot,Facebook_Texture,WhatsApp,Twitter_text,Twitter_ScreenShot};
	
	public typeOfSharing ShareType;
	
	
	public void Share()
	{
		if(CanShare)
		{
			if(ShareType == typeOfSharing.Facebook_Text)
			{
				UM_ShareUtility.FacebookShare(Description);
			}
			else if(ShareType == typeOfSharing.Facebook_ScreenShot)
			{
				StartCoroutine (PostFBScreenshot ());
			}
			else if(ShareType == typeOfSharing.Facebook_Texture)
			{
				UM_ShareUtility.FacebookShare(Description,ShareTexture);
			}
			else if(ShareType == typeOfSharing.Native_Text)
			{
				UM_ShareUtility.ShareMedia(Application.productName, Description);
			}
			else if(ShareType == typeOfSharing.Native_ScreenShot)
			{
				StartCoroutine (PostScreenshot ());
			}
			else if(ShareType == typeOfSharing.Twitter_text)
			{
				UM_ShareUtility.TwitterShare(Description);
			}
			else if(ShareType == typeOfSharing.Twitter_ScreenShot)
			{
				StartCoroutine (PostTwitterScreenshot ());
			}
			else if(ShareType == typeOfSharing.WhatsApp)
			{
				UM_ShareUtility.WhatsappShare(Description,ShareTexture);
			}
			
		}	  
	}
	
	public void Share_Facebook_Text()
	{
		UM_ShareUtility.FacebookShare(Description);
	}
	public void Share_Facebook_ScreenShot()
	{
		StartCoroutine (PostFBScreenshot ());
	}
	public void Share_Facebook_Texture()
	{
		UM_ShareUtility.FacebookShare(Description,ShareTexture);
	}
	
	
	public void Share_Native_Text()
	{
		UM_ShareUtility.ShareMedia(Application.productName, Description);
	}
	public void Share_Native_ScreenShot()
	{
		StartCoroutine (PostScreenshot ());
	}
	public void Share_Twitter_text()
	{
		UM_ShareUtility.TwitterShare(Description);
	}
	public void Share_Twitter_ScreenShot()
	{
		StartCoroutine (PostTwitterScreenshot ());
	}
	
	public void Share_WhatsApp_Texture()
	{
		UM_ShareUtility.WhatsappShare(Description,ShareTexture);
	}
	
	IEnumerator PostScreenshot () 
	{
		yield return new WaitForEndOfFrame ();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (0.0f, 0.0f, width, height), 0, 0);
		tex.Apply ();
		UM_ShareUtility.ShareMedia (Application.productName, Description, tex);
		Destroy (tex);
	}
	
	IEnumerator PostTwitterScreenshot () 
	{
		yield return new WaitForEndOfFrame ();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (0.0f, 0.0f, width, height), 0, 0);
		tex.Apply ();
		UM_ShareUtility.TwitterShare (Description, tex);
		Destroy (tex);
	}
	IEnumerator PostFBScreenshot () 
	{
		yield return new WaitForEndOfFrame ();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (0.0f, 0.0f, width, height), 0, 0);
		tex.Apply ();
		UM_ShareUtility.FacebookShare (Description, tex);
		Destroy (tex);
	}
	
#endregion	
	
	
#region Chartboost
	
	[Header("\t***Chartboost***")]
	[Space(10)]
	[Tooltip("Please Enter App ID & App Signature ~AldeVia")]
	public string AppID=string.Empty;
	public string AppSignature=string.Empty;
	
	private bool autocache = true;
	
	void StartChartboost()
	{
		Chartboost.CreateWithAppId (AppID, AppSignature);
		Chartboost.setAutoCacheAds (true);
		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.cacheRewardedVideo (CBLocation.Default);
		
	}
	
	void didInitialize(bool status)
	{
		AddLog(String.Format("didInitialize: {0}", status));
	}
	
	public void ShowChartBoost_Interstitial()
	{
		Chartboost.showInterstitial (CBLocation.Default);
		Chartboost.cacheInterstitial (CBLocation.Default);
		print ("Chartboost Interstitial");
	}
		
	public void ShowChartBoost_RewardedVideo()
	{
		Chartboost.showRewardedVideo (CBLocation.Default);
		Chartboost.cacheRewardedVideo (CBLocation.Default);
		print ("Chartboost Video");
	}
	
		
	public void ShowMoreGames()
	{
		Chartboost.showMoreApps (CBLocation.Default);
	}
	
	
	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) 
	{
		AddLog(String.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
	}
	
	void didDismissRewardedVideo(CBLocation location) 
	{
		AddLog("didDismissRewardedVideo: " + location);
	}
	
	void didCloseRewardedVideo(CBLocation location) 
	{
		AddLog("didCloseRewardedVideo: " + location);
	}
	
	void didClickRewardedVideo(CBLocation location) 
	{
		AddLog("didClickRewardedVideo: " + location);
	}
	
	void didCacheRewardedVideo(CBLocation location) 
	{
		AddLog("didCacheRewardedVideo: " + location);
	}
	
	private bool showRewardedVideo = true;
	bool shouldDisplayRewardedVideo(CBLocation location)
	{
		AddLog("shouldDisplayRewardedVideo @" + location + " : " + showRewardedVideo);
		return showRewardedVideo;
	}

	void didCompleteRewardedVideo(CBLocation location, int reward) 
	{
		AddLog(String.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
		
	}
	
	void didDisplayRewardedVideo(CBLocation location) 
	{
		AddLog("didDisplayRewardedVideo: " + location);
	}
	
	public bool hasCBInterstitials()
	{
		return Chartboost.hasInterstitial (CBLocation.Default);
	}
#endregion
	

	private List<string> delegateHistory = new List<string>();
	private void AddLog(string text)
	{
		Debug.Log(text);
		delegateHistory.Insert(0, text + "\n");
		
		int size = delegateHistory.Count;
		if (size > 20)
		{
			delegateHistory.RemoveRange(20, size - 20);
		}
	}
	
	
#region Other Stuff
#region Google+	
	bool ageGate; 
	[Header("\t***Google Play Services***")]
	[Space(10)]
	[Tooltip("Is this game has serviice then check it ~AldeVia")]
	public bool hasServices;
#endregion	
	
#endregion
}
