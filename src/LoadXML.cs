using UnityEngine;
using System.Collections;
using System.Xml;

public class LoadXML : MonoBehaviour {

	public string url = "https://files.example/s/adsdata/AdsData.xml?dl=0";
	// Use this for initialization
	IEnumerator Start () {
		
		// Start a download of the given URL
		WWW www = new WWW (url);
		
		// Wait for download to complete
		yield return www;
		
		// Check for error
		if (www.error == null) {
			
			// Record result in debug file
			Debug.Log("Loaded following XML " + www.data);
			
			// Processing of retrieved data
			XmlDocument xmlDoc = new XmlDocument ();
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml (www.data);
			
			ProcessIDS (xmlDoc.SelectNodes("AdsData/AdID_Android"));
			ProcessAdsSettings (xmlDoc.SelectNodes("AdsData/AdSettings"));

		} else {
			// Error catching
			
			Debug.Log("ERROR: " + www.error);
		}
	}
	
	private void ProcessIDS(XmlNodeList nodes) {
		// Loop through all XML nodes
		foreach (XmlNode node in nodes) {
			// record a debug log and save the value
			Debug.Log("AdmobBannerID = "  + node.SelectSingleNode("AdmobBanner").InnerText);
			PlayerPrefs.SetString("AdmobBannerID",node.SelectSingleNode("AdmobBanner").InnerText);

			Debug.Log("Admob InterStetials = " + node.SelectSingleNode("AdmobInterstitials").InnerText);
			PlayerPrefs.SetString("AdmobInterstitials",node.SelectSingleNode("AdmobInterstitials").InnerText);

			Debug.Log("Heyzap = " + node.SelectSingleNode("Heyzap").InnerText);
			PlayerPrefs.SetString("Heyzap",node.SelectSingleNode("Heyzap").InnerText);

			Debug.Log("Unity = " + node.SelectSingleNode("Unity").InnerText);
			PlayerPrefs.SetString("Unity",node.SelectSingleNode("Unity").InnerText);

			Debug.Log("Analytics = " + node.SelectSingleNode("Analytics").InnerText);
			PlayerPrefs.SetString("Analytics",node.SelectSingleNode("Analytics").InnerText);
		}
	}

	private void ProcessAdsSettings(XmlNodeList nodes) {
		// Loop through all XML nodes
		foreach (XmlNode node in nodes) {
			// record a debug log and save the value
			Debug.Log("Banner =" + node.SelectSingleNode("Banner").InnerText);
			PlayerPrefs.SetString("Banner",node.SelectSingleNode("Banner").InnerText);
			Debug.Log("OnPlay =" + node.SelectSingleNode("OnPlay").InnerText);
			PlayerPrefs.SetString("OnPlay",node.SelectSingleNode("OnPlay").InnerText);
			Debug.Log("Pause =" + node.SelectSingleNode("Pause").InnerText);
			PlayerPrefs.SetString("Pause",node.SelectSingleNode("Pause").InnerText);
			Debug.Log("Home =" + node.SelectSingleNode("Home").InnerText);
			PlayerPrefs.SetString("Home",node.SelectSingleNode("Home").InnerText);
			Debug.Log("Replay =" + node.SelectSingleNode("Replay").InnerText);
			PlayerPrefs.SetString("Replay",node.SelectSingleNode("Replay").InnerText);
			Debug.Log("Exit =" + node.SelectSingleNode("Exit").InnerText);
			PlayerPrefs.SetString("Exit",node.SelectSingleNode("Exit").InnerText);
		}
	}
}
