/*
 * Writes the gold amount and price into child TextMesh labels named gold and price in Awake,
 * skipping labels that are absent; an empty id only logs a warning.
 */
using UnityEngine;

public class ProductInfo : MonoBehaviour
{
    
    public string id = string.Empty;
    public string desc = string.Empty;
    public string price = "$0.99";
    public int buyGoldCount = 100;

    void Awake()
    {
        if (this.id == string.Empty)
        {
            Debug.LogWarning("ProductInfo.id == \"\"", this);
        }

        Transform trans0 = transform.Find("gold");
        if (trans0 != null)
        {
            trans0.GetComponent<TextMesh>().text = buyGoldCount.ToString();
        }

        Transform trans1 = transform.Find("price");
        if (trans1 != null)
        {
            trans1.GetComponent<TextMesh>().text = price;
        }
    }

    /// <summary>
    /// Only updates the fields; the labels are written in Awake.
    /// </summary>
    public void set(string price_, int buyGoldCount_) {
        this.price = price_;
        this.buyGoldCount = buyGoldCount_;
    }
}
