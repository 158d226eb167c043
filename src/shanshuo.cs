/*
 * Blinks all child renderers by flipping them every time1 seconds; unless loop is set, after
 * DestroyTime seconds or once play stops it hides the object, disables the shanshuo component and
 * restores both timers.
 */
using UnityEngine;

public class shanshuo : MonoBehaviour {
	private float time2;
	public float time1=0.5f;
	public float DestroyTime;
	private float DestroyTime2;
	public bool loop;
	// Use this for initialization
	void Start () {
		time2=time1;
		DestroyTime2=DestroyTime;
	}
	
	// Update is called once per frame
	void Update () {
		time1-=Time.deltaTime;
		DestroyTime-=Time.deltaTime;
		if(time1<=0)
		{
			Renderer[] rs;
			rs=GetComponentsInChildren<Renderer>();
			for(int i=0;i<rs.Length;i++)
			{
				rs[i].enabled=!rs[i].enabled;
			}
			time1=time2;
		}
		if(!loop)
		if(DestroyTime<=0||!App.singleton.isPlaying)
		{
			GO.visible(transform,false);
			GetComponent<shanshuo>().enabled=false;
			DestroyTime=DestroyTime2;
			time1=time2;
		}
		
	}
}
