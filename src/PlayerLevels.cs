/*
 * At Start, loads the PlayerLevels XML resource and reads xp_need and player_level from the
 * element named "xp_" followed by the "curr_lvl" preference. Both values land in public fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System;// Types
using System.IO;
using System.Xml.Serialization;

public class PlayerLevels : MonoBehaviour {
	
	int size ;	
	/// <summary>
	/// data retrival from xml file
	/// </summary>
	public int xpNeeded;//From xML File!
	public int levelNo;//From xML File!
	/// <summary>
	/// Reads an override file named by appending the name and ".xml" straight onto
	/// persistentDataPath.
	/// </summary>
	void checkFileExists(string file){
		if (File.Exists((getPath(file)+".xml"))) {
			readingData(File.ReadAllText(getPath(file)+".xml"));
		}
	}
	string getPath(string name){
		return Application.persistentDataPath+name;
	}
	string GetiPhoneDocumentsPath()
	{
		// Your game has read+write access to /var/mobile/Applications/XXXXXXXXXXXXXXXXXXXXXXXXXXXXXX/Documents 
		// Application.dataPath returns
		// /var/mobile/Applications/XXXXXXXXXXXXXXXXXXXXXXXXXXXXXX/myappname.app/Data 
		string path = Application.dataPath.Substring( 0, Application.dataPath.Length - 5 );
		// Strip "/Data" from path 
		path = path.Substring( 0, path.LastIndexOf( '/' ) );
		return path + "/Documents";
	}
	void Start (){
		
		TextAsset textXml = Resources.Load ("CustomData/PlayerLevels") as TextAsset;
        readingData(textXml.text);
		
	}
	
	/// <summary>
	/// Scans the children of the root element's last child. Only the element whose name matches the
	/// current level is read. If no element matches, both fields keep their earlier values.
	/// </summary>
	void readingData(string file){
		
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (file);
		XmlNode xpAllData = doc.LastChild.LastChild;
		
		int levelCount = xpAllData.ChildNodes.Count;
		for (int i = 0 ; i < levelCount; i++) {
			
			XmlNode level = xpAllData.ChildNodes.Item (i);
			// For example, a stored level of 4 selects the element named "xp_4". A missing key
			// reads as 0.
			if(level.Name.Equals("xp_"+PlayerPrefs.GetInt("curr_lvl").ToString())){
				int infoCount = level.ChildNodes.Count;
				for (int j = 0; j < infoCount; j++) {
					XmlNode levelInfoNode = level.ChildNodes.Item (j);
					if(levelInfoNode.Name == "xp_need"){
						xpNeeded = System.Int32.Parse(levelInfoNode.InnerText);
					}
					else if(levelInfoNode.Name == "player_level"){
						levelNo = System.Int32.Parse(levelInfoNode.InnerText);
					}
					
				}
			}
		}
		
		
	}
}
