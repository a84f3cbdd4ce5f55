/*
 * Builds the daily task list from the Resources asset CustomData/Tasks. Start makes sure a Timer
 * pref exists, then calls checkDay, which moves through a day_1 to day_8 cycle once at least a day
 * has passed since the stored date and all of the previous day's tasks were claimed, and labels
 * the current day. readingData loads that day's tasks from the XML into parallel arrays, and
 * DrawingTasks lays out one prefab per timer or kill task in a grid and configures its
 * DailyTaskComponent.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.IO;
using System;

public class DailyTasks : MonoBehaviour {

	/// <summary>
	/// Task count of the current day, set by readingData and read by DrawingTasks; it stays 0 when
	/// no XML node matches the day.
	/// </summary>
	int size;
	[Header("	Tasks UI")]
	public Text day;

	[Header("	List Settings")]
	public int columnCount = 1;
	public GameObject itemPrefab;
	
	[Header("	Tasks Data by XML")]
	public string[] task_type;
	public string[] reward_type;
	public int[] task_target;
	public string[] title;
	public int[] reward_value;

	
	private DateTime OldDate;
	private DateTime currentDate;
	TimeSpan Difference;



	private void checkDay(){

		// The date is stored as the string form of DateTime.ToBinary so FromBinary can restore it
		// below.
		if(!PlayerPrefs.HasKey("NowDate"))
			PlayerPrefs.SetString("NowDate", DateTime.Now.ToBinary().ToString());


		currentDate = DateTime.Now;
		
		long temp = Convert.ToInt64(PlayerPrefs.GetString("NowDate"));
	
		DateTime oldDate = DateTime.FromBinary(temp);

		 Difference = currentDate.Subtract(oldDate);



		// Days counts whole days: 23 hours after the stored date nothing changes, while after 25
		// hours the stored date is reset to now.
		if (Difference.Days >= 1)
		{
			PlayerPrefs.SetString("Login","Done");

			PlayerPrefs.SetString("NowDate", DateTime.Now.ToBinary().ToString());

			// The day only advances when every task of the previous day was claimed; otherwise the
			// same day's tasks stay.
			if(PlayerPrefs.GetString("DailyTaskAll").Equals("Done")){
				PlayerPrefs.SetString("DailyTaskAll","NotDone");

					
				// A stored day_3 becomes day_4 and day_8 wraps to day_1; a value matching none of
				// day_1 to day_7 also reaches i == 8 and becomes day_1.
				for(int i = 1 ; i<=8 ; i++){

					if(PlayerPrefs.GetString("Day") == "day_"+ i.ToString() && i != 8){

						PlayerPrefs.SetString("Day", "day_" + (i+1).ToString()); 
						break;   
					}
					else if (i ==8){
						PlayerPrefs.SetString("Day", "day_" + 1.ToString()); 
						break;   
					}

				}

				GameConstants.resetDailyPrefs();
			}
			
		}

	}
	
	public void Start(){

		if(!PlayerPrefs.HasKey("Timer")){

			PlayerPrefs.SetFloat("Timer",0 );
		}
		checkDay();
		if(!PlayerPrefs.HasKey("Day"))
			PlayerPrefs.SetString("Day","day_1");

		// Sets the label for the stored day and rewrites a stored day_8 as day_1.
		for (int i  = 1 ; i <= 8 ; i++){

			if(i == 8 && PlayerPrefs.GetString("Day").Equals("day_"+i)){

				PlayerPrefs.SetString("Day","day_1");
				day.text = "Day 1";
				break;		
			}
			else if(PlayerPrefs.GetString("Day") == "day_"+i){
				day.text = "Day " + i.ToString();
				
			}



		}
		// The tasks are read after day_8 has turned back to day_1, so they match the label.
		TextAsset XmlReader = Resources.Load("CustomData/Tasks") as TextAsset;
		readingData(XmlReader.text.ToString());
	}

	void checkFileExists(string file){

		if (File.Exists(getPath(file) + ".xml")){
			
			readingData(File.ReadAllText(getPath(file) +".xml"));
			
		}
		else{
			day.text = "There is no file exist";
		}

	}

	void OnApplicationQuit(){

		// With Timer deleted, the next Start sets it back to 0, so timer tasks begin at their full
		// length.
		PlayerPrefs.DeleteKey("Timer");
	}

	string getPath(string name)
	{
		// No separator is inserted, so name has to begin with one to land inside the folder.
		return Application.persistentDataPath+name;
		
	}
	
	string GetiPhoneDocumentsPath(){
		
		// Drops the last five characters of dataPath, then everything from its last slash, and
		// appends /Documents.
		string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
		
		path = path.Substring(0, path.LastIndexOf('/'));
		
		return path + "/Documents";
		
	}

	private void readingData (string file)
	{
		 
		XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
		// A null XmlResolver keeps LoadXml from resolving external resources such as a DTD.
		xmlDoc.XmlResolver = null;
	
		xmlDoc.LoadXml (file);    

		// Day nodes are read as children of the last child of the document's last node; the one
		// whose name equals the stored Day supplies the tasks.
		XmlNode mainNode = xmlDoc.LastChild.LastChild;

		int xmlSize= mainNode.ChildNodes.Count;
		for( int i = 0 ; i< xmlSize ; i++){

			if(mainNode.ChildNodes.Item(i).Name == PlayerPrefs.GetString("Day")){


				int tasksChilds= mainNode.ChildNodes.Item(i).ChildNodes.Count;

 
				XmlNode prefabs = mainNode.ChildNodes.Item(i);


				size = tasksChilds;
				
				title = new string[size];
				task_type = new string[size];
				reward_type = new string[size];
				task_target = new int[size];
				reward_value = new int[size];

				// Reset to the day's task count on every load; DailyTaskComponent lowers it for
				// each claimed task.
				PlayerPrefs.SetInt("TotalDailyTask",tasksChilds);

				for (int j = 0;j<tasksChilds ; j++){

					int childs = prefabs.ChildNodes.Item(j).ChildNodes.Count;

					// Unknown child names are skipped; a missing child leaves null or 0 in its
					// slot, and a non-numeric target or value makes int.Parse throw.
					for(int r = 0 ; r<childs ; r++){

						XmlNode isi = prefabs.ChildNodes.Item(j).ChildNodes.Item(r);
						if (isi.Name=="title"){
							
							title[j] = isi.InnerText.ToString();
							
						}
						else if (isi.Name=="task_type"){
							
							task_type[j] = isi.InnerText.ToString();
							
						}
						else if (isi.Name=="reward_type"){ //gold / cash
							
							reward_type[j] = isi.InnerText.ToString();
							
						}
						else if (isi.Name=="task_target"){ // amount number
							
							task_target[j] = int.Parse(isi.InnerText);
							
						} 
						else if (isi.Name=="reward_value"){ // amount number
							
							reward_value[j] = int.Parse(isi.InnerText);
							
						} 
					}
					
				}
			}
		}


		DrawingTasks();
	}

	public void DrawingTasks(){
		
		RectTransform itemPrefabRect = itemPrefab.GetComponent<RectTransform>();

		RectTransform containerRectTransform = gameObject.GetComponent<RectTransform>();

		
		
		float width = containerRectTransform.rect.width / columnCount;
		float ratio = width / itemPrefabRect.rect.width;
		float  height = itemPrefabRect.rect.height  * ratio;

		// Rounds up: 5 tasks in 2 columns give 2 rows plus 1, so 3 rows.
		int rowCount = size/ columnCount;
		
		if(size % columnCount > 0){

			rowCount++;
		}
		
		float scrollHeight = height * rowCount;
		// The bottom and top offsets are set to minus and plus half of rows times row height; 3
		// rows of 100 give -150 and 150.
		containerRectTransform.offsetMin = new Vector2(containerRectTransform.offsetMin.x, -scrollHeight / 2);
		containerRectTransform.offsetMax = new Vector2(containerRectTransform.offsetMax.x, scrollHeight / 2);
		
		
		
		int k = 0 ;
		for(int i = 0 ; i<size ; i++){
			
			// k is the 1-based row number, raised at the first item of each row, so y for row k is
			// the container's top minus k row heights, the item's bottom edge.
			if (i % columnCount == 0) k++;

			if(task_type[i] == "timer"){
			GameObject newQuest = Instantiate(itemPrefab);
				// Timer tasks are keyed by title and day, kill tasks below by type and day; the
				// key holds the task's state and is created as NotDone only when missing, so
				// progress survives reloads.
				newQuest.name =title[i] +"_Task"+ PlayerPrefs.GetString("Day");

				if(!PlayerPrefs.HasKey(newQuest.gameObject.name)){

						PlayerPrefs.SetString(newQuest.gameObject.name,"NotDone");
				}
			
			newQuest.transform.SetParent (gameObject.transform, false);

			RectTransform rectTransform = newQuest.GetComponent<RectTransform>();
			
			float x = -containerRectTransform.rect.width / 2 + width * (i % columnCount);
			float y = containerRectTransform.rect.height / 2 - height * k;
			
			rectTransform.offsetMin = new Vector2(x,y);
			rectTransform.localPosition = new Vector3(rectTransform.localPosition.x,rectTransform.localPosition.y,0);
						
			x = rectTransform.offsetMin.x + width;
			y = rectTransform.offsetMin.y + height;
			
			rectTransform.offsetMax = new Vector2(x, y);
			
			
			rectTransform.localScale = new Vector3(1f, 1f, 1);
			DailyTaskComponent TC= newQuest.GetComponent<DailyTaskComponent>();
				// The target is passed as minutes, which setTimerStatus turns into seconds.
				TC.setTimerStatus(task_target[i]*1.0f);
				TC.setReward(reward_type[i],reward_value[i]);
				TC.setTaskTitle(title[i]);
				TC.taskType = task_type[i];

			}
			else if(task_type[i] == "kill_target"){
				GameObject newQuest = Instantiate(itemPrefab);
				newQuest.name =task_type[i] +"_Task"+ PlayerPrefs.GetString("Day");
				newQuest.transform.SetParent (gameObject.transform);

				if(!PlayerPrefs.HasKey(newQuest.gameObject.name))
					PlayerPrefs.SetString(newQuest.gameObject.name,"NotDone");

				RectTransform rectTransform = newQuest.GetComponent<RectTransform>();
				
				float x = -containerRectTransform.rect.width / 2 + width * (i % columnCount);
				float y = containerRectTransform.rect.height / 2 - height * k;
				
				rectTransform.offsetMin = new Vector2(x,y);
				
				x = rectTransform.offsetMin.x + width;
				y = rectTransform.offsetMin.y + height;
				
				rectTransform.offsetMax = new Vector2(x, y);
				rectTransform.localScale = new Vector3(1, 1, 1);
				rectTransform.localPosition = new Vector3(rectTransform.localPosition.x,rectTransform.localPosition.y,0);

				DailyTaskComponent TC= newQuest.GetComponent<DailyTaskComponent>();
				TC.setKillStatus(task_target[i]);
				TC.setReward(reward_type[i],reward_value[i]);
				TC.setTaskTitle(title[i]);
				TC.taskType = task_type[i];

			}
		}

	}

}
