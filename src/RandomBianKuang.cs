/*
 * On Awake, disables every renderer on this object and its children, then re-enables the one at a
 * random index below the child count.
 */
using UnityEngine;

public class RandomBianKuang : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		suiji();
	}
	

	void suiji()
	{
		int r = Random.Range(0, transform.childCount);
		Renderer []rs = GetComponentsInChildren<Renderer>();
		foreach(Renderer rr in rs)
		{
			rr.enabled = false;
		}
		
		rs[r].enabled = true;
	}
}
