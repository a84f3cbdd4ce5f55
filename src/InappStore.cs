/*
 * Fills the in-app purchase panels from an XML resource and forwards purchases to
 * IntegrationManager. Start waits three seconds, then loads the resource. readingData parses four
 * pack groups into id/value arrays and writes each value into the UI slot at the same index. Three
 * seconds later LocalizationInPricing replaces each price label with IntegrationManager's
 * localized price for that id. Parsed arrays and Inspector UI arrays are paired only by index, so
 * their order must match.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class InappStore : MonoBehaviour
{
    /// <summary>
    /// Parsed pack record; readingData fills only _id and _value.
    /// </summary>
    [Serializable]
    public class cash_packs
    {
        public string _id { get; set; }

        public string _value { get; set; }

        public string _price { get; set; }
    }

    /// <summary>
    /// Inspector-assigned label pair; slot i displays parsed pack i of the matching group.
    /// </summary>
    [Serializable]
    public class cash_UI
    {
        public Text UI_price;

        public Text UI_value;
    }

    [Serializable]
    public class featured_packs
    {
        public string _id { get; set; }

        public string _price { get; set; }

        public string _value { get; set; }
    }

    [Serializable]
    public class featured_UI
    {
        public Text UI_price;

        public Text UI_value;
    }

    [Serializable]
    public class gold_packs
    {
        public string _id { get; set; }

        public string _price { get; set; }

        public string _value { get; set; }
    }

    [Serializable]
    public class gold_UI
    {
        public Text UI_price;

        public Text UI_value;
    }

    [Serializable]
    public class offer_packs
    {
        public string _id { get; set; }

        public string _price { get; set; }

        public string _value { get; set; }
    }

    [Serializable]
    public class offer_UI
    {
        public Text UI_price;

        public Text UI_value;
    }

    public AudioClip clicksound;
    /// <summary>
    /// Filled only by readingData, so this and the other pack arrays stay null until the delayed
    /// load has run.
    /// </summary>
    [Space(10f), Header("	Cash Packs"), Space(10f)]
    private cash_packs[] cash;
    [Space(10f), Header("	Cash Packs UI"), Space(10f)]
    public cash_UI[] CashUI;
    [Space(10f), Header("	Featured Packs"), Space(10f)]
    private featured_packs[] featured;
    private int total_cash_packs;
    private int total_featured_packs;
    private int total_gold_packs;
    private int total_offer_packs;
    private int total_packs;
    [Space(10f), Header("	Featured Packs UI"), Space(10f)]
    public featured_UI[] FeaturedUI;
    [Space(10f), Header("	Gold Packs"), Space(10f)]
    private gold_packs[] gold;
    [Space(10f), Header("	Gold Packs UI"), Space(10f)]
    public gold_UI[] GoldUI;
    [Header("	Offers Packs"), Space(10f), Space(10f)]
    private offer_packs[] offer;
    [Space(10f), Header("	Offers Packs UI"), Space(10f)]
    public offer_UI[] OfferUI;
    public GameObject[] packs;

    /// <summary>
    /// Runs through Invoke by name. If the resource is missing or is not a TextAsset, data is null
    /// and reading data.text throws.
    /// </summary>
    private void GetDataForItems()
    {
        TextAsset data = Resources.Load("CustomData/Inapp") as TextAsset;
        this.readingData(data.text);
    }

    /// <summary>
    /// Each loop runs to the UI array's length and indexes the parsed array at the same index, so
    /// every group needs at least as many parsed packs as UI slots. CancelInvoke then drops any
    /// pending call to this method.
    /// </summary>
    private void LocalizationInPricing()
    {
        for (int i = 0; i < this.CashUI.Length; i++)
        {
            this.CashUI[i].UI_price.text = IntegrationManager.Instance.getLocalizePrice(this.cash[i]._id);
        }
        for (int j = 0; j < this.GoldUI.Length; j++)
        {
            this.GoldUI[j].UI_price.text = IntegrationManager.Instance.getLocalizePrice(this.gold[j]._id);
        }
        for (int k = 0; k < this.OfferUI.Length; k++)
        {
            this.OfferUI[k].UI_price.text = IntegrationManager.Instance.getLocalizePrice(this.offer[k]._id);
        }
        for (int l = 0; l < this.FeaturedUI.Length; l++)
        {
            this.FeaturedUI[l].UI_price.text = IntegrationManager.Instance.getLocalizePrice(this.featured[l]._id);
        }
        base.CancelInvoke("LocalizationInPricing");
    }

    /// <summary>
    /// Passes the SKU through unchanged; the purchase flow and its result are handled by
    /// IntegrationManager.
    /// </summary>
    public void PurchaseConsumeable(string sku)
    {
        IntegrationManager.Instance.Purchase_Consumable(sku);
    }

    public void PurchaseNONConsumeable(string sku)
    {
        IntegrationManager.Instance.Purchase_NonConsumable(sku);
    }

    /// <summary>
    /// The parser expects a fixed nesting: a container whose children are group elements. Each
    /// group's children are packs, and each pack's children are id and value elements.
    /// </summary>
    private void readingData(string file)
    {
        XmlDocument doc = new XmlDocument();
        // A null resolver stops the parser from fetching external DTDs or entities while loading
        // the text.
        doc.XmlResolver = null;
        doc.LoadXml(file);
        // With an XML declaration before the root, doc.LastChild is the root element, and its last
        // child is the container of the groups.
        XmlNode docElement = doc.LastChild.LastChild;
        this.total_packs = docElement.ChildNodes.Count;
        for (int i = 0; i < this.total_packs; i++)
        {
            // Groups are picked by element name; an unrecognised name is skipped, and its array
            // stays null.
            XmlNode Packs = docElement.ChildNodes.Item(i);
            if (Packs.Name == "cash_packs")
            {
                this.total_cash_packs = Packs.ChildNodes.Count;
                this.cash = new cash_packs[this.total_cash_packs];
                for (int j = 0; j < this.total_cash_packs; j++)
                {
                    XmlNode cash_podium = Packs.ChildNodes.Item(j);
                    int totalnode = cash_podium.ChildNodes.Count;
                    this.cash[j] = new cash_packs();
                    // Inside a pack only "id" and "value" children are read; a missing one leaves
                    // that property null.
                    for (int k = 0; k < totalnode; k++)
                    {
                        XmlNode cash_podiums = cash_podium.ChildNodes.Item(k);
                        if (cash_podiums.Name == "id")
                        {
                            this.cash[j]._id = cash_podiums.InnerText.ToString();
                        }
                        else if (cash_podiums.Name == "value")
                        {
                            this.cash[j]._value = cash_podiums.InnerText.ToString();
                            // The value label is written during parsing, so CashUI must have at
                            // least as many slots as there are cash packs.
                            this.CashUI[j].UI_value.text = this.cash[j]._value;
                        }
                    }
                }
            }
            else if (Packs.Name == "gold_packs")
            {
                this.total_gold_packs = Packs.ChildNodes.Count;
                this.gold = new gold_packs[this.total_gold_packs];
                for (int l = 0; l < this.total_gold_packs; l++)
                {
                    XmlNode gold_podium = Packs.ChildNodes.Item(l);
                    int totalnode = gold_podium.ChildNodes.Count;
                    this.gold[l] = new gold_packs();
                    for (int m = 0; m < totalnode; m++)
                    {
                        XmlNode gold_podiums = gold_podium.ChildNodes.Item(m);
                        if (gold_podiums.Name == "id")
                        {
                            this.gold[l]._id = gold_podiums.InnerText.ToString();
                        }
                        else if (gold_podiums.Name == "value")
                        {
                            this.gold[l]._value = gold_podiums.InnerText.ToString();
                            this.GoldUI[l].UI_value.text = this.gold[l]._value;
                        }
                    }
                }
            }
            else if (Packs.Name == "offer_packs")
            {
                this.total_offer_packs = Packs.ChildNodes.Count;
                this.offer = new offer_packs[this.total_offer_packs];
                for (int n = 0; n < this.total_offer_packs; n++)
                {
                    XmlNode offer_podium = Packs.ChildNodes.Item(n);
                    int totalnode = offer_podium.ChildNodes.Count;
                    this.offer[n] = new offer_packs();
                    for (int o = 0; o < totalnode; o++)
                    {
                        XmlNode offer_podiums = offer_podium.ChildNodes.Item(o);
                        if (offer_podiums.Name == "id")
                        {
                            this.offer[n]._id = offer_podiums.InnerText.ToString();
                        }
                        else if (offer_podiums.Name == "value")
                        {
                            this.offer[n]._value = offer_podiums.InnerText.ToString();
                            this.OfferUI[n].UI_value.text = this.offer[n]._value;
                        }
                    }
                }
            }
            else if (Packs.Name == "featured_packs")
            {
                this.total_featured_packs = Packs.ChildNodes.Count;
                this.featured = new featured_packs[this.total_featured_packs];
                for (int p = 0; p < this.total_featured_packs; p++)
                {
                    XmlNode featured_podium = Packs.ChildNodes.Item(p);
                    int totalnode = featured_podium.ChildNodes.Count;
                    this.featured[p] = new featured_packs();
                    for (int q = 0; q < totalnode; q++)
                    {
                        XmlNode featured_podiums = featured_podium.ChildNodes.Item(q);
                        if (featured_podiums.Name == "id")
                        {
                            this.featured[p]._id = featured_podiums.InnerText.ToString();
                        }
                        else if (featured_podiums.Name == "value")
                        {
                            this.featured[p]._value = featured_podiums.InnerText.ToString();
                            this.FeaturedUI[p].UI_value.text = this.featured[p]._value;
                        }
                    }
                }
            }
        }
        // Localized prices are requested only after parsing, since they look up the parsed ids.
        base.Invoke("LocalizationInPricing", 3f);
    }

    /// <summary>
    /// Activates every pack whose GameObject name matches and hides the rest. If no name matches,
    /// all packs are hidden.
    /// </summary>
    public void showPack(string name)
    {
        foreach (GameObject pack in this.packs)
        {
            if (pack.name == name)
            {
                pack.SetActive(true);
            }
            else
            {
                pack.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Plays the click only when the "Sounds" preference holds exactly "True".
    /// </summary>
    public void sounds()
    {
        if (PlayerPrefs.GetString("Sounds").Equals("True"))
        {
            base.GetComponent<AudioSource>().PlayOneShot(this.clicksound);
        }
    }

    /// <summary>
    /// The cash panel shows at once with its editor text. Values appear after about 3 s and
    /// localized prices after about 6 s.
    /// </summary>
    public void Start()
    {
        base.Invoke("GetDataForItems", 3f);
        this.showPack("CashPacks");
    }
}
