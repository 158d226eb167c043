/*
 * Runs an upgrade shop screen: it draws a star row and price for four items held by ItemManager
 * plus a level of its own, lets the player drag the item list vertically, and on purchase charges
 * gold, saves, redraws and checks achievements. Shop2_Init is the redraw step, and RemoveAll
 * clears old stars before new ones are spawned under the tsf anchors. The shop's own level lives
 * in index, read from storage in Start and written after each purchase. The gongneng flag gates
 * scrolling and is cleared when the failure panel opens.
 */
using UnityEngine;

public class Shop2 : MonoBehaviour
{
	public GameObject xingjikai;
    public GameObject xingjiguan;
    public Transform[] tsf = new Transform[5];
    public GameObject[] tm = new GameObject[5];
    public int index;
    public int[] upgradePrice;
    public float[] jilvdizeng;
    public bool gongneng=false;
    private float zuigao=8.3f;
    private float zuidi=5.3f;
    private float y = 0;
    private Transform itemsTrans;
    private ItemAchievement[] ia;
    
    /// <summary>
    /// Holds the first Shop2 to wake; later instances leave it unchanged.
    /// </summary>
    protected static Shop2 _singleton = null;
    public static Shop2 singleton
    {
        get
        {
            return Shop2._singleton;
        }
    }

	void Awake()
	{
        if (Shop2._singleton == null)
        {
            Shop2._singleton = this;
        }
        // Shop2_Init clones both star prefabs, so a missing one stops the object here in Awake.
        if (xingjikai == null || xingjiguan == null)
        {
            throw new System.Exception("xingjikai or xingjiguan == null");
        }
	}

    void Start()
    {
        itemsTrans = transform.Find("_Items").transform;
        // The achievement list is fetched once here and reused by every later achievement check.
        ia = MonkeySceneManager.G_MonkeySceneManager.Start_chengjiubang_Item();
        readLevel();
        // The list's starting height replaces the field default as the lower scroll bound; 8.3
        // stays the upper bound.
        zuidi = itemsTrans.position.y;
        MonkeySceneManager.G_MonkeySceneManager.HideNormalShopView_2();
    }

    void Update()
    {
        if (gongneng == true)
        {
            // While a finger moves, the list follows its vertical delta scaled by 0.03; with no
            // finger down it drifts back at 10 units per second toward whichever bound it passed.
            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    y = Input.GetTouch(0).deltaPosition.y;
                    itemsTrans.Translate(0, y * 0.03f, 0);
                }
            }
            else
            {
                if (itemsTrans.position.y > zuigao)
                {
                    itemsTrans.Translate(0, -10 * Time.deltaTime, 0);
                }
                else if (itemsTrans.position.y < zuidi)
                {
                    itemsTrans.Translate(0, 10 * Time.deltaTime, 0);
                }
            }
        }
    }

    public void Shop2_Init()
    {
        //删除以前的
        RemoveAll();
        transform.Find("gold").GetComponent<numTexture>().NumInt = ItemManager.singleton.gold;
        transform.Find("gold").GetComponent<numTexture>().SetNumber();
        //全民收集升级
        Transform[] ItemQuanMing = new Transform[4];
        ItemQuanMing[0] = transform.Find("_Items/ItemA");
        ItemQuanMing[1] = transform.Find("_Items/ItemB");
        ItemQuanMing[2] = transform.Find("_Items/ItemC");
        ItemQuanMing[3] = transform.Find("_Items/ItemE");
        Item[] ItemUpgradeQuanMing = new Item[4];
        ItemUpgradeQuanMing[0] = ItemManager.singleton.getItem("ItemA");
        ItemUpgradeQuanMing[1] = ItemManager.singleton.getItem("ItemB");
        ItemUpgradeQuanMing[2] = ItemManager.singleton.getItem("ItemC");
        ItemUpgradeQuanMing[3] = ItemManager.singleton.getItem("ItemE");
        for (int i = 0; i < ItemUpgradeQuanMing.Length; i++)
        {
            // With an index of 4 or less the price at upgradePrice[index] is shown; above that the
            // cap text replaces it.
            if (ItemUpgradeQuanMing[i].index <= 4)
            {
                tm[i].GetComponent<numTexture>().NumInt = ItemUpgradeQuanMing[i].upgradePrice[ItemUpgradeQuanMing[i].index];
                tm[i].GetComponent<numTexture>().SetNumber();
                GO.visible(ItemQuanMing[i].Find("wenzi"), true);
                GO.visible(ItemQuanMing[i].Find("wenzi_shangxian"), false);
            }
            else
            {
                GO.visible(ItemQuanMing[i].Find("wenzi"), false);
                GO.visible(ItemQuanMing[i].Find("wenzi_shangxian"), true);
            }
            // One star per price entry, spaced one unit apart on x from the anchor: entries below
            // index get the filled prefab and the rest the empty one, so index 2 with five prices
            // gives two filled and three empty stars.
            for (int j = 0; j < ItemUpgradeQuanMing[i].upgradePrice.Length; j++)
            {
                if (j < ItemUpgradeQuanMing[i].index)
                {
                    GameObject xingji = Instantiate(xingjikai, new Vector3(tsf[i].position.x + j * 1, tsf[i].position.y, tsf[i].position.z), xingjikai.transform.rotation) as GameObject;
                    xingji.transform.parent = tsf[i];
                }
                else
                {
                    GameObject xingji = Instantiate(xingjiguan, new Vector3(tsf[i].position.x + j * 1, tsf[i].position.y, tsf[i].position.z), xingjiguan.transform.rotation) as GameObject;
                    xingji.transform.parent = tsf[i];
                }
            }
            
        }
        //万能动物升级
        if (index <= 4)
        {
            tm[4].GetComponent<numTexture>().NumInt = upgradePrice[index];
            tm[4].GetComponent<numTexture>().SetNumber();
            GO.visible(transform.Find("_Items/ItemF/wenzi"), true);
            GO.visible(transform.Find("_Items/ItemF/wenzi_shangxian"), false);
        }
        else
        {
            GO.visible(transform.Find("_Items/ItemF/wenzi"), false);
            GO.visible(transform.Find("_Items/ItemF/wenzi_shangxian"), true);
        }
        
        // Same star layout as the items, driven by this component's own index and upgradePrice.
        for (int i = 0; i < upgradePrice.Length; i++)
        {
            if (i < index)
            {
                GameObject xingji = Instantiate(xingjikai, new Vector3(tsf[4].position.x + i * 1, tsf[4].position.y, tsf[4].position.z), xingjikai.transform.rotation) as GameObject;
                xingji.transform.parent = tsf[4];
            }
            else
            {
                GameObject xingji = Instantiate(xingjiguan, new Vector3(tsf[4].position.x + i * 1, tsf[4].position.y, tsf[4].position.z), xingjiguan.transform.rotation) as GameObject;
                xingji.transform.parent = tsf[4];
            }
        }
    }
    private void RemoveAll()
    {
        foreach (Transform t in tsf)
        {
            // GetComponentsInChildren also returns the anchor itself as the first entry, so
            // starting at 1 keeps the anchor and destroys every star below it.
            Transform[] Child = t.GetComponentsInChildren<Transform>();
            if (Child.Length == 1)
            {
                continue;
            }
            for (int i = 1; i < Child.Length; i++)
            {                 
                    Destroy(Child[i].gameObject);               
            }
        }
    }

    /// <summary>
    /// Buying needs gold of at least the price, as for the item upgrades.
    /// </summary>
    private void UpgradeJilv()
    {
        // Purchase steps run in order: charge, raise the level, report gold, save the level,
        // redraw with the new level, save gold, then look for a newly earned achievement.
        if (index < jilvdizeng.Length - 1 && ItemManager.singleton.gold >= upgradePrice[index])
        {
            ItemManager.singleton.gold -= upgradePrice[index];
            index++;
            Zoo6.singleton.notifyGold(ItemManager.singleton.gold);
            saveLevel();
            Shop2_Init();
            ItemManager.singleton.saveGold();
            Itemchengjiu();
        }
        else if (index < 5)
        {
            // Reached when the level is at its cap or gold falls short, but only while index is
            // below 5; it opens the panel, disables this shop's buttons and stops scrolling.
            MonkeySceneManager.G_MonkeySceneManager.ShowRenaScencePanel();
            GO.visible(GameObject.Find("renascencePanel"), true);
            GO.visible(GameObject.Find("renascencePanel/Di1"), false);
            GameUI.singleton.str = "shop2";
            
            MonkeySceneManager.G_MonkeySceneManager.ShopButtonEnbable(this.gameObject, false);
            gongneng = false;
        }
    }

    private void saveLevel()
    {
        // readLevel in Start loads this value back.
        Serialization.save<int>("wannengdongwujilv", index);
    }

    private void readLevel()
    {
        index = Serialization.read<int>("wannengdongwujilv");
    }

    public void DeleteFile()
    {
        Serialization.DeleteFile("wannengdongwujilv");
    }

    private void UpgradeItem(Button3d b)
    {
        // The item is looked up by the name of the button's parent, so each button must sit under
        // an object named after its item.
        Item temp = ItemManager.singleton.getItem(b.transform.parent.name);

        if (ItemManager.singleton.upgrade(temp))
        {
            Shop2_Init();
            ItemManager.singleton.saveGold();
            Itemchengjiu();
        }
        else 
        {
            // This failure path leaves the shop buttons enabled, unlike the one in UpgradeJilv.
            if (temp.index < 5)
            {
                MonkeySceneManager.G_MonkeySceneManager.ShowRenaScencePanel();
                GO.visible(GameObject.Find("renascencePanel"), true);
                GO.visible(GameObject.Find("renascencePanel/Di1"), false);
                GameUI.singleton.str = "shop2";
                gongneng = false;
            }
        }
    }
    private void Itemchengjiu()
    {
        // Unlocks at most one achievement per call: the first locked entry whose level passes
        // checkchengjiu is saved, counted, its reward added, and a copy of its mesh and material
        // shown at the jiesuochengjiu marker until DestoryTime elapses.
        if (ia != null && ia.Length > 0)
        {
            for (int i = 0; i < ia.Length; i++)
            {
                if (!ia[i].Iskey)
                {
                    if (checkchengjiu(ia[i].level))
                    {
                        ia[i].Iskey = true;
                        ia[i].save();
                        Accomplishments.singleton.JieSuo(ia[i].name, ia[i].Iskey);
                        Accomplishments.singleton.chengjiushu += 1;
                        Accomplishments.singleton.chengjiujiangli += ia[i].jiangli;
                        GameObject chengjiu1 = Instantiate(Accomplishments.singleton.chengjiu, GameObject.Find("jiesuochengjiu").transform.position, Quaternion.identity) as GameObject;
                        chengjiu1.transform.Find("chengjiu").GetComponent<MeshFilter>().mesh = ia[i].GetComponent<MeshFilter>().mesh;
                        chengjiu1.transform.Find("chengjiu").renderer.material = ia[i].renderer.material;
                        chengjiu1.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        GO.visible(chengjiu1, true);
                        Destroy(chengjiu1, Accomplishments.singleton.DestoryTime);
                        break;
                    }
                }
            }
        }
    }
    private bool checkchengjiu(int l)
    {
        // Game scene A is shown around the lookup because GetComponentsInChildren skips inactive
        // objects by default.
        MonkeySceneManager.G_MonkeySceneManager.ShowGameScene_A(true, false);
        Item[] qm = ItemManager.singleton.GetComponentsInChildren<Item>();
        MonkeySceneManager.G_MonkeySceneManager.HideGameScene_A();
        // The extra pass at i == qm.Length checks the shop's own level once every item has passed;
        // any item below l ends with false. For l = 3, items at 3, 4, 5 with own index 2 give
        // false, and own index 3 gives true.
        for (int i = 0; i <= qm.Length; i++)
        {
            if (i < qm.Length)
            {
                if (qm[i].index < l)
                {
                    break;
                }
            }
            else if (i == qm.Length)
            {
                if (index >= l)
                {
                    return true;
                }
                else
                {
                    break;
                }
            }
        }
        return false;
    }
}
