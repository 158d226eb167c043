/*
 * When destroyed, adds one to the linked item's count and resets its levelcount. With no item and
 * App.str equal to "shop0", it enables the shanshuo component on shop0/shou2 instead.
 */
using UnityEngine;

public class DaoJuJieSuo : MonoBehaviour {
	
	public Item daoju;

	void OnDestroy()
	{
		if(daoju!=null)
		{
			daoju.info.count ++;
			daoju.updateItemCount();
			daoju.levelcount = 0;
		}
		else
		{
			if(App.str=="shop0")
			{
				GameObject.Find("shop0/shou2").GetComponent<shanshuo>().enabled = true;
			}
		}
	}
}
