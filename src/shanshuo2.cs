/*
 * Blinks all child renderers by flipping enabled every time1 seconds. After DestroyTime seconds,
 * or once App.singleton.isPlaying is true, it calls GO.visible, disables itself and resets both
 * timers.
 */
using UnityEngine;

public class shanshuo2 : MonoBehaviour {
	
	public float time1=0.5f;
	public float DestroyTime = 3f;

	private float time2;
	private float DestroyTime2;




	// Use this for initialization
	void Start () {
		// Copies the inspector intervals so the countdowns can be restored later.
		time2 = time1;
		DestroyTime2 = DestroyTime;
	}
	
	// Update is called once per frame
	void Update () {
		time1 -= Time.deltaTime;
		DestroyTime -= Time.deltaTime;
		if (time1 <= 0) {
			foreach(Renderer r in this.GetComponentsInChildren<Renderer>())
				r.enabled = ! r.enabled;
				
			time1 = time2;
		}


		if (DestroyTime <= 0 || App.singleton.isPlaying) {
			GO.visible(transform,false);
			
			GetComponent<shanshuo2>().enabled=false;
			DestroyTime=DestroyTime2;
			time1=time2;
		}
	}
}
