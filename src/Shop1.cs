/*
 * Runs the money shop. A buy button copies its ProductInfo into now_Product, hides the item list
 * and starts an SMS payment; FixedUpdate shows the list again half a second later. The payment
 * success callbacks turn their result text into a product id and start BuyComplate, which credits
 * the matching gold, sets the delGuangGao flag and saves the gold. The buyOnZ methods send
 * now_Product through other channels, and CancelGameOtherMoney clears it and restores the shop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Shop1 : MonoBehaviour
{
    public GameObject monkeyMoneyTrans;
    public GameObject itemsTrans;

    public GameObject shopback;
    private float time;
    private MeshRenderer mr;
    string _productInfo = "com.cymenex";
    string _productInfoHD = "com.cymenexHD";
    /// <summary>
    /// Shared by buy and the buyOnZ methods, so a channel button sends whichever product was chosen
    /// last, or an empty id with price "0" after a reset.
    /// </summary>
    ProductInfo now_Product = new ProductInfo();


    void Awake()
    {
        resetNowProcude();
    }
    void resetNowProcude()
    {
        now_Product.id = string.Empty;
        now_Product.price = "0";
    }
    void purchesAnimation(int type) {
        PluginIOS.WaitAnimation(type);
    }

    void buy(Button3d b)
    {
        // Hides the renderers under the button's parent and shows the button's liangkuang
        // highlight.
        GO.visibleRenderer(b.transform.parent, false);
        ProductInfo pi =  b.GetComponent<ProductInfo>();
        string[] itemids = pi.id.Split('.');

        b.transform.Find("liangkuang").GetComponent<MeshRenderer>().enabled = true;

        now_Product.id = pi.id;
        now_Product.desc = pi.desc;
        now_Product.price = pi.price;
        now_Product.buyGoldCount = pi.buyGoldCount;
        itemsTrans.gameObject.SetActiveRecursively(false);

        SMSBuy();
        // Starts the half-second countdown that FixedUpdate uses to show itemsTrans again.
        time = 0.5f;
    }

    //支付宝支付
    public void buyOnZAlipay(Button3d b)
    {
        monkeyMoney.buyOnZAlipay(now_Product.id, now_Product.desc, now_Product.price);
    }
    //银联支付
    public void buyOnZYeeBank(Button3d b)
    {
        monkeyMoney.buyOnZYeeBank(now_Product.id, now_Product.desc, now_Product.price);
    }
    public void buyOnZYeeGame(Button3d b)
    {
        monkeyMoney.buyOnZYeeGame(now_Product.id, now_Product.desc, now_Product.price);
    }
    public void buyOnZYeeMobile(Button3d b)
    {
        monkeyMoney.buyOnZYeeMobile(now_Product.id, now_Product.desc, now_Product.price);
    }
    public void buyOnZClose(Button3d b)
    {
        monkeyMoney.buyOnZClose();
    }
    /// <summary>
    /// 短信支付
    /// </summary>
    public void SMSBuy()
    {
        monkeyMoney.buyOnSMS(now_Product.id, now_Product.desc, now_Product.price);
    }

    public void CancelGameOtherMoney()
    {
        resetNowProcude();
        monkeyMoneyTrans.gameObject.SetActiveRecursively(false);
        itemsTrans.gameObject.SetActiveRecursively(true);
        shopback.gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// 支付宝支付成功
    /// </summary>
    /// <param name="res">返回数据</param>
    public void alipaybuySucess(string res)
    {
        // The result text is split on '{'. The third piece, cut at its first '}', holds the
        // product id, and the prefix length plus one separator character is then dropped from its
        // front.
        string[] split = res.Split('{');
        string productId = split[2];
        string transNo = split[3];
        string channel = split[4];

        // The local _productInfo hides the field, so this._productInfo is needed to read the
        // prefix length.
        string _productInfo = productId.Split('}')[0].Substring(this._productInfo.Length + 1);
        StartCoroutine(BuyComplate(_productInfo));
        CancelGameOtherMoney();
    }
    /// <summary>
    /// 易付通储蓄卡支付
    /// </summary>
    public void yeepaybuySucess(string res)
    {
        string[] split = res.Split('{');
        string productId = split[2];
        string transNo = split[3];
        string channel = split[4];

        string _productInfo = productId.Split('}')[0].Substring(this._productInfo.Length + 1);
        StartCoroutine(BuyComplate(_productInfo));
        CancelGameOtherMoney();
    }

    public void SMSbuySucess(string _productInfo)
    {
        // Substring(0) keeps the whole string, so the SMS result goes to BuyComplate unchanged.
        string productId = _productInfo.Substring( 0);
        StartCoroutine(BuyComplate(productId));
        itemsTrans.gameObject.SetActiveRecursively(true);

    }

    void FixedUpdate()
    {
        if (time > 0)
        {
            // Inside FixedUpdate, Time.deltaTime gives the fixed step, so with a 0.02 s step the
            // 0.5 countdown runs out after 25 steps.
            time = time - Time.deltaTime;
            if (time <= 0)
            {
                time = 0;
                itemsTrans.gameObject.SetActiveRecursively(true);
                mr = null;
            }

        }
    }

    public void BuyComplate_CallBack(string result)
    {
        print("result:"+result);
        // Drops the prefix length plus one character from the front of result.
        string productInfo = result.Substring(_productInfo.Length + 1);
        print("productInfo:"+productInfo);
        
        StartCoroutine(BuyComplate(productInfo));
    }



    /// <summary>
    /// Everything before the yield runs during the StartCoroutine call itself, so gold is credited
    /// and saved before the caller continues.
    /// </summary>
    IEnumerator BuyComplate(string productId)
    {
        
        purchesAnimation(1);

        // Any completed purchase sets delGuangGao to true; the value is written only when it is
        // not already true.
        bool Iskey = Serialization.read<bool>("delGuangGao");

        if (!Iskey)//已经删除了广告就没必要再存了任务也不用再做了
        {
            Serialization.save<bool>("delGuangGao", true);
        }

        // Each known id adds a fixed amount of gold, from 2000 up to 28888, reports PurchaseTap(0)
        // and redraws the gold child's number; only daojuA also logs an event. Any other id throws
        // before saveGold runs.
        if (productId.Equals("com.cymenex.daojuA"))
        {
            ItemManager.singleton.gold += 2000;
            monkeyMoney.MobclickAgentEvent("com.cymenex.daojuA");
            PluginIOS.PurchaseTap(0);
            transform.FindChild("gold").GetComponent<numTexture>().NumInt = ItemManager.singleton.gold;
            transform.FindChild("gold").GetComponent<numTexture>().SetNumber();
        }
        else if (productId.Equals("com.cymenex.daojuB"))
        {
            ItemManager.singleton.gold += 3500;
            PluginIOS.PurchaseTap(0);
            transform.FindChild("gold").GetComponent<numTexture>().NumInt = ItemManager.singleton.gold;
            transform.FindChild("gold").GetComponent<numTexture>().SetNumber();
        }
        else if (productId.Equals("com.cymenex.daojuC"))
        {
            ItemManager.singleton.gold += 6000;
            PluginIOS.PurchaseTap(0);
            transform.FindChild("gold").GetComponent<numTexture>().NumInt = ItemManager.singleton.gold;
            transform.FindChild("gold").GetComponent<numTexture>().SetNumber();
        }
        else if (productId.Equals("com.cymenex.daojuD"))
        {
            ItemManager.singleton.gold += 12000;
            PluginIOS.PurchaseTap(0);
            transform.FindChild("gold").GetComponent<numTexture>().NumInt = ItemManager.singleton.gold;
            transform.FindChild("gold").GetComponent<numTexture>().SetNumber();
        }
        else if (productId.Equals("com.cymenex.daojuE"))
        {
            ItemManager.singleton.gold += 18000;
            PluginIOS.PurchaseTap(0);
            transform.FindChild("gold").GetComponent<numTexture>().NumInt = ItemManager.singleton.gold;
            transform.FindChild("gold").GetComponent<numTexture>().SetNumber();
        }
        else if (productId == "com.cymenex.daojuF")
        {
            
            ItemManager.singleton.gold += 28888;
            PluginIOS.PurchaseTap(0);
            transform.FindChild("gold").GetComponent<numTexture>().NumInt = ItemManager.singleton.gold;
            transform.FindChild("gold").GetComponent<numTexture>().SetNumber();
        }
        else
            throw new System.Exception();

        
        ItemManager.singleton.saveGold();
        yield return 0;
    }
    void buyGoldSuccend(int count)
    {
        

        // Credits count through ItemManager.addGold, with no display refresh here.
        ItemManager.singleton.addGold(count);
    }

}
