/*
 * Setting b false starts a pulse: the scale grows by bigscale every frame for `time` seconds, then
 * snaps back to the starting scale. The growth is per frame, so a higher frame rate gives a bigger
 * pulse.
 */
using UnityEngine;

public class Enlarge : MonoBehaviour {
	
	public float time;
	public float bigscale;
	Vector3 scale;
	public bool b = true;
	
	void Start () {
		scale=transform.localScale;
		jilvtime = time;
	}
	float jilvtime;
	void Update () {
		if(!b)
		{
			time -= Time.deltaTime;
			if(time>0)
			{
				transform.localScale +=new Vector3(bigscale,bigscale,bigscale);
			}
			else
			{
				transform.localScale = scale;
				b = true;
				time = jilvtime;
			}
		}
	}
}
