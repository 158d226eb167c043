/*
 * Handles an unlock purchase. on_jihuo starts an SMS purchase from the pressed button's
 * ProductInfo. SMSJieSuoSucess completes it and restores input on startPanel, and on_close only
 * restores that input.
 */
using UnityEngine;
using System;


public class jihuoGuanka : MonoBehaviour {

    /// <summary>
    /// Holds the ProductInfo of the most recently pressed button.
    /// </summary>
    ProductInfo now_Product = new ProductInfo();
    public Transform startPanel;

    void Start() {

    }
    void Update() {

    }

    private void on_jihuo(Button3d b) {
        now_Product = b.GetComponent<ProductInfo>();
        if (now_Product != null) {
            monkeyMoney.buyOnSMS(
                now_Product.id,
                now_Product.desc,
                now_Product.price
                );
        }

    }




    /// <summary>
    /// Always calls savewuxian and re-enables startPanel's colliders. The 4000 gold is granted,
    /// saved and broadcast only when the received string equals the fixed product identifier.
    /// </summary>
    public void SMSJieSuoSucess(string noneStr) {
        SceneManager.singleton.savewuxian();
        MonkeySceneManager.G_MonkeySceneManager.HideActiveGameObj();
        
        Collider[] colliders = startPanel.GetComponentsInChildren<Collider>();
        foreach (Collider c in colliders) {
            c.enabled = true;
        }
        //验证购买是否成功
        string tempStr = noneStr.Substring(0);
        if (tempStr.Equals("com.cymenex.jiesuo")) {
            ItemManager.singleton.gold += 4000;
            PluginIOS.PurchaseTap(0);
            ItemManager.singleton.saveGold();
            Zoo6.singleton.notifyGold(ItemManager.singleton.gold);
        }

    }




    /// <summary>
    /// Re-enables the same startPanel colliders that a completed purchase re-enables.
    /// </summary>
    private void on_close(Button3d b) {
		MonkeySceneManager.G_MonkeySceneManager.HideActiveGameObj();
        
        Collider[] colliders = startPanel.GetComponentsInChildren<Collider>();
        foreach (Collider c in colliders) {
            c.enabled = true;
        }
    }

}
