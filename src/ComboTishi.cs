/*
 * After `time` seconds of active play, pauses the App and shows the tip items one at a time over a
 * background. Each mouse press advances to the next, and after the last one it hides everything,
 * disables the component and resumes play. Setting `a` keeps the countdown from running again.
 */
using UnityEngine;

public class ComboTishi : MonoBehaviour {

	public float time = 1;
	bool showing;
	
	
	void Start () {
		time2 = time;
	}
	
	public Transform[] ItemTrans;
	public GameObject ItemBackGround;
	
	int index;
	void Update () {
		if(!App.singleton.isPlaying)
		{
			return;
		}
		if(!showing&&!a)
		{
			time -= Time.deltaTime;
			if(time <= 0)
			{
				App.singleton.pause();
				Show(true);
				time = time2;
			}
		}
	}
	public bool a;
	
	void Show(bool isShow)
	{
		GO.visible(ItemBackGround,isShow);
		for(int i=0;i<ItemTrans.Length;i++)
		{
			if(index==i)
			{
				GO.visible(ItemTrans[i],isShow);
			}
			else
			{
				GO.visible(ItemTrans[i],false);
			}
		}
		if(isShow)
		{
			showing = true;
		}
		else
		{
			GetComponent<ComboTishi>().enabled = false;
		}
	}
	float time2;
	void OnGUI()
	{
		if (Event.current.type == EventType.MouseDown && showing)
		{
			// A press moves to the next item, and the last press ends the sequence.
			if(index<ItemTrans.Length-1)
			{
				index++;
				Show(true);
			}
			else
			{
				index = 0;
				Show(false);
				showing = false;
				a = true;
				App.singleton.resume();
			}
		}
	}
}
