/*
 * Loads the GameData and GunStore XML resources at startup into nested serializable lists: seasons
 * of series of levels, and stores of guns. The first instance is kept alive across scene loads.
 * Each reader parses the root element's last child and turns each of its children into one object,
 * whose constructor reads its own child nodes by element name. Lists are indexed by position, so a
 * lookup by id follows the order of elements in the XML.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 
/// All Data Reader Give all the data in be parsed into the respective class and is getting loaded into the game at the start and the holds the data through the game life. 
/// </summary>
public class GameDataReader : MonoBehaviour {

    /// <summary>
    /// 
    /// Here we are having store all seasons info. 
    /// 
    /// </summary>
    
    public List<Seasons> AllSeason;
    public List<GunStore> AllGuns;

    /// <summary>
    /// 
    ///Variables sets to hold the data which needs to passed on for next use. 
    /// 
    /// </summary>
    /// 


    TextAsset GameData;
    TextAsset GunStoreData;

    /// <summary>
    /// Static, so it outlives scene loads and records that a reader instance already exists.
    /// </summary>
    private static bool isLoaded = false;

    void Awake()
    {
        if(!isLoaded)
        {
            isLoaded = true;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // Destroy takes effect at the end of the frame, so this duplicate still parses both
            // files below before it is removed.
            Destroy(gameObject);
        }

        // Resources.Load returns null when the asset is missing, hence the check before parsing.
        GameData = (TextAsset)Resources.Load("CustomData/GameData");

        if (GameData != null)
        {
            this.ReadingSeason(GameData.text);
        }
        GunStoreData = (TextAsset)Resources.Load("CustomData/GunStore");
        this.ReadingGunStore(GunStoreData.text);

    }

    private void ReadingSeason(string file)
    {
        XmlDocument Doc = new XmlDocument();
        Doc.LoadXml(file);

        // Doc.LastChild is the root element, after any declaration; its last child holds one node
        // per season.
        XmlNode Item = Doc.LastChild.LastChild;

        AllSeason = new List<Seasons>();
        int dataCount = Item.ChildNodes.Count;
        for(int i = 0; i < dataCount; i++)
        {
            XmlNode node = Item.ChildNodes.Item(i);
            Seasons newSeason = new Seasons(node);
            print(newSeason.Name);
            this.AllSeason.Add(newSeason);
        }

    }

    private void ReadingGunStore(string file)
    {
        XmlDocument Doc = new XmlDocument();
        Doc.LoadXml(file);

        // Same layout as the seasons file: one child node per store.
        XmlNode Item = Doc.LastChild.LastChild;

        AllGuns = new List<GunStore>();
        int dataCount = Item.ChildNodes.Count;
        for(int i = 0; i < dataCount; i++)
        {
            XmlNode node = Item.ChildNodes.Item(i);
            GunStore newGunStore = new GunStore(node);
            this.AllGuns.Add(newGunStore);
        }
    }

    [System.Serializable]
    public class GunStore
    {
        public string Name;
        public List<MyGuns> listOfGuns;

        /// <summary>
        /// The element name becomes the store name, and each child node becomes one MyGuns.
        /// </summary>
        public GunStore(XmlNode StoreNode)
        {
            listOfGuns = new List<MyGuns>();
            Name = StoreNode.Name;
            for(int i =0; i < StoreNode.ChildNodes.Count; i++)
            {
                XmlNode newNode = StoreNode.ChildNodes.Item(i);
                MyGuns newGun = new MyGuns(newNode);
                listOfGuns.Add(newGun);
            }
        }
    }

    [System.Serializable]
    public class MyGuns
    {
        public string Name;
        public string PriceType;
        public int Price;
        public int Clip;
        public int Accuracy; 
        public int Damage;
        public int Range;

        /// <summary>
        /// Fields are matched by child element name. Unknown elements are ignored, and absent ones
        /// keep C# defaults (null or 0). int.Parse throws on non-numeric text.
        /// </summary>
        public MyGuns(XmlNode gunNode)
        {
            for(int i = 0; i < gunNode.ChildNodes.Count; i++)
            {
                XmlNode newNode = gunNode.ChildNodes.Item(i);
                if(newNode.Name.Equals("name"))
                {
                    Name = newNode.InnerText.ToString();
                }
                else if (newNode.Name.Equals("price_value"))
                {
                    Price = int.Parse(newNode.InnerText);
                }
                else if (newNode.Name.Equals("price_type"))
                {
                    PriceType = newNode.InnerText.ToString();
                }
                else if (newNode.Name.Equals("clip"))
                {
                    Clip = int.Parse(newNode.InnerText);
                }
                else if (newNode.Name.Equals("accuracy"))
                {
                    Accuracy = int.Parse(newNode.InnerText);
                }
                else if (newNode.Name.Equals("damage"))
                {
                    Damage = int.Parse(newNode.InnerText);
                }
                else if (newNode.Name.Equals("range"))
                {
                    Range = int.Parse(newNode.InnerText);
                }
            }
        }
    }


    [System.Serializable]
    public class Seasons
    {
        public string Name;
        public List<Series> listOfSeries;


        /// <summary>
        /// The season's element name becomes Name, and only its last child is read; each element
        /// inside that child becomes one Series.
        /// </summary>
        public Seasons(XmlNode SeasonDataNode)
        {
            listOfSeries = new List<Series>();
            Name = SeasonDataNode.Name;

            for (int i = 0; i < SeasonDataNode.LastChild.ChildNodes.Count; i++)
            {
                XmlNode currentNode = SeasonDataNode.LastChild.ChildNodes.Item(i);
                Series newSeries = new Series(currentNode);
                listOfSeries.Add(newSeries);
            }
        }

        /// <summary>
        /// id is a zero-based list position, not a number from the XML; an id out of range throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Series getSeriesWithID(int id)
        {
            return this.listOfSeries[id];
        }
    }

    
    [System.Serializable]
    public class Series
    {
        public string Name;
        public List<Levels> listOfLevels;


        public Series(XmlNode seriesNode)
        {
            listOfLevels = new List<Levels>();
            this.Name = seriesNode.Name;
            // As with seasons, levels come from the elements inside the series node's last child.
            seriesNode = seriesNode.LastChild;

            for (int i = 0; i < seriesNode.ChildNodes.Count; i++)
            {
                XmlNode newItem = seriesNode.ChildNodes.Item(i);
                Levels level = new Levels(newItem);
                listOfLevels.Add(level);
            }
        }

        /// <summary>
        /// Zero-based position in listOfLevels, not the XML number element.
        /// </summary>
        public Levels getLevelsWithId(int id)
        {
            return this.listOfLevels[id];
        }

    }

    [System.Serializable]
    public class Levels
    {


        public string Objective;
        public float LevelTime;
        public int GoldReward;
        public int CashReward;
        public int Xp;
        public string Gun;
        public int Chiefs;
        public int Commandors;
        public int Soldiers;
        public int Rangers;
        /// <summary>
        /// An auto-property, so Unity's serializer does not store it, unlike the public fields.
        /// </summary>
        public int levelNo{get;set;}

        public string MainTarget;
        public string GunType;

        /// <summary>
        /// Fields are set by child element name; a level with no number element keeps levelNo at 0.
        /// </summary>
        public Levels(XmlNode levelDataNode)
        {
            for(int i = 0; i < levelDataNode.ChildNodes.Count; i++)
            {
                XmlNode dataNode = levelDataNode.ChildNodes.Item(i);

                if(dataNode.Name.Equals("number"))
                {
                    this.levelNo = int.Parse(dataNode.InnerText);
                }
                else if(dataNode.Name.Equals("objective"))
                {
                    this.Objective = dataNode.InnerText.ToString();
                }
                else if(dataNode.Name.Equals("reward_gold"))
                {
                    this.GoldReward = int.Parse(dataNode.InnerText);
                }
                else if(dataNode.Name.Equals("reward_cash"))
                {
                    this.CashReward = int.Parse(dataNode.InnerText);
                }
                else if(dataNode.Name.Equals("gun"))
                {
                    this.Gun = dataNode.InnerText.ToString();
                }
                else if(dataNode.Name.Equals("xp"))
                {
                    this.Xp = int.Parse(dataNode.InnerText);
                }
                else if(dataNode.Name.Equals("chief"))
                {
                    this.Chiefs = int.Parse(dataNode.InnerText);
                }
                else if(dataNode.Name.Equals("commandor"))
                {
                    this.Commandors = int.Parse(dataNode.InnerText);
                }
                else if(dataNode.Name.Equals("soldier"))
                {
                    this.Soldiers = int.Parse(dataNode.InnerText);
                }
                else if(dataNode.Name.Equals("ranger"))
                {
                    this.Rangers = int.Parse(dataNode.InnerText);
                }
                else if(dataNode.Name.Equals("gun_type"))
                {
                    this.GunType = dataNode.InnerText.ToString();
                }
                else if (dataNode.Name.Equals("time"))
                {
                    // Invariant culture makes a value such as 1.5 parse the same on every device
                    // locale; the int fields use int.Parse with the current culture.
                    this.LevelTime = float.Parse(dataNode.InnerText, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (dataNode.Name.Equals("target"))
                {
                    this.MainTarget = dataNode.InnerText.ToString();
                }
            }
        }

    }



}
