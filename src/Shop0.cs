/*
 * Drives an item shop panel. On Start it has ItemManager initialise the items, paints each slot's
 * price, count and locked or unlocked look, then hides the view. Buy buttons report to buy, which
 * either updates the bought slot's count or opens the renascence panel and disables the shop
 * buttons. on_Start either shows this shop with its colliders off or starts the game scene. The
 * yindao overloads drive a guide effect and a hand hint.
 */
using UnityEngine;

public class Shop0 : MonoBehaviour {

    #region 单例
    protected static Shop0 _singleton = null;

    public static Shop0 singleton
    {
        get
        {
            return _singleton;
        }
    }
    #endregion
    void Awake()
    {
        // Only the first instance registers; later ones are ignored rather than rejected.
        if (_singleton == null)
        {
            _singleton = this;
        }
    }

    public Texture2D buy_L;
    public Texture2D buy_H;
    public Material daoju_shuoming_L;
    public Material daoju_shuoming_H;

	void Start () {
        Init();
        MonkeySceneManager.G_MonkeySceneManager.HideNormalShopView_0();
	}
    public void Init()
    {
        ItemManager.singleton.ItemInit();
        showItemCount();
    }
    void on_Start()
    {
        // For group 1 or above without wuxian, the shop is shown but every collider in it is
        // switched off, so nothing can be tapped, and the game is not started.
        if (Zoo6.singleton.currSceneInfo.lishudaguan >= 1 && !SceneManager.singleton.wuxian)
        {
            MonkeySceneManager.G_MonkeySceneManager.ShowActiveGameObj(transform);
            foreach (Collider i in this.GetComponentsInChildren<Collider>())
            {
                i.enabled = false;
            }
            return;
        }

        MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
        MonkeySceneManager.G_MonkeySceneManager.ShowNormalShopView_0();
        MonkeySceneManager.G_MonkeySceneManager.ShowGameScene_A(false, false);
        Zoo6.singleton.startGame();
    }
    public void yindao()
    {
        GameObject daojutexiao = Instantiate(ItemManager.singleton.daojutexiao, transform.Find("ItemA").position, Quaternion.identity) as GameObject;
        // The effect spawns at ItemA, is shifted 2 units lower on z, and is removed after one
        // second.
        daojutexiao.transform.position = new Vector3(daojutexiao.transform.position.x, daojutexiao.transform.position.y, daojutexiao.transform.position.z - 2);
        Destroy(daojutexiao.gameObject, 1);
    }

    public void yindao(bool b)
    {
        transform.Find("shou").renderer.enabled = b;
        transform.Find("shou").GetComponent<shanshuo>().enabled = b;
    }
    void buy(Button3d b)
    {
        // The slot is named by the button's parent, so each button must sit directly under its
        // Item object.
        Item item = ItemManager.singleton.getItem(b.transform.parent.name);
        if (ItemManager.singleton.buy(item))
        {
            
            setItemCount(b.transform.parent.name, item.info.count);
        }
        else
        {
            // When ItemManager.buy fails, the renascence panel opens without its Di1 child,
            // GameUI.str is set to "shop0", and this shop's buttons are disabled.
            MonkeySceneManager.G_MonkeySceneManager.ShowRenaScencePanel();
            GO.visible(GameObject.Find("renascencePanel"), true);
            GO.visible(GameObject.Find("renascencePanel/Di1"), false);
            GameUI.singleton.str = "shop0";
            MonkeySceneManager.G_MonkeySceneManager.ShopButtonEnbable(this.gameObject, false);
        }
    }

    void setItemCount(string name, int count)
    {
        // Here name is the full child name such as "ItemA", unlike the one-argument overload,
        // which adds the prefix itself.
        transform.Find(name + "/itemcount").GetComponent<numTexture>().NumInt = count;
        transform.Find(name + "/itemcount").GetComponent<numTexture>().SetNumber();
    }

    void showItemCount()
    {
        // Only slots A, B, C and E are painted, and each name gets the "Item" prefix.
        setItemCount("A");
        setItemCount("B");
        setItemCount("C");
        setItemCount("E");

    }

    void setItemCount(string name)
    {
        Item i = ItemManager.singleton.getItem( "Item" + name);
        transform.Find("Item" + name + "/shengjijinbi").GetComponent<numTexture>().NumInt = i.price;
        transform.Find("Item" + name + "/shengjijinbi").GetComponent<numTexture>().SetNumber();
        // An unlocked slot shows its count, chenghao, G2 and price, enables the buy collider, and
        // uses buy_L and daoju_shuoming_L. A locked slot shows the lock, hides all of these,
        // disables the collider, and uses buy_H and daoju_shuoming_H.
        if (!i.info.isLock)
        {
            GO.visible(transform.Find("Item" + name + "/suo"), false);
            transform.Find("Item" + name + "/chenghao").renderer.enabled = true;
            GO.visible(transform.Find("Item" + name + "/itemcount"), true);
            transform.Find("Item" + name + "/itemcount").GetComponent<numTexture>().NumInt = i.info.count;
            transform.Find("Item" + name + "/itemcount").GetComponent<numTexture>().SetNumber();
            transform.Find("Item" + name + "/Buy").GetComponent<BoxCollider>().enabled = true;
            transform.Find("Item" + name + "/Buy").renderer.material.mainTexture = buy_L;
            transform.Find("Item" + name).renderer.enabled = true;
            GO.visible(transform.Find("Item" + name + "/shengjijinbi"), true);
            transform.Find("Item" + name + "/G2").renderer.enabled = true;
            transform.Find("Item" + name + "/daoju_shuoming").renderer.material = daoju_shuoming_L;
        }
        else
        {
            GO.visible(transform.Find("Item" + name + "/suo"),true);
            transform.Find("Item" + name + "/Buy").GetComponent<BoxCollider>().enabled = false;
            transform.Find("Item" + name + "/Buy").renderer.material.mainTexture = buy_H;
            transform.Find("Item" + name).renderer.enabled = false;
            GO.visible(transform.Find("Item" + name + "/itemcount"),false);
            transform.Find("Item" + name + "/chenghao").renderer.enabled = false;
            GO.visible(transform.Find("Item" + name + "/shengjijinbi"),false);
            transform.Find("Item" + name + "/G2").renderer.enabled = false;
            transform.Find("Item" + name + "/daoju_shuoming").renderer.material = daoju_shuoming_H;
        }
    }
}
