/*
 * Replays scripted presses: after time seconds it moves Pike to zhuqian plus the input offset and
 * starts an attack toward shou[index], holds about 2 seconds, ends it, then moves on until every
 * shou target is used.
 */
using UnityEngine;

public class xinshouyindao3 : MonoBehaviour {
		public GameObject zhuqian;
		public int index;
		private bool isPressing=false;
		public float time;
		private  float jilvtime;
		public GameObject[] shou=new GameObject[6];
	// Use this for initialization
	void Start () {
	jilvtime=time;
	}
	void Down()
	{
	 Vector3 v=zhuqian.transform.position+new Vector3(0f,PikeInput.singleton.offsetY,0f);
	 Pike.singleton.moveTo(v);
	 Pike.singleton.onAttackBegin2(shou[index].transform.position);
	}
	void Up()
	{
	Pike.singleton.onAttackEnd();
	}
	// Update is called once per frame
	void Update () {
	if(index<shou.Length)
	{
		if(isPressing==false)
		time-=Time.deltaTime;
		if(time<0&&isPressing==false)
		{
			Down();
			isPressing=true;
		}
		if(isPressing)
		time+=Time.deltaTime;
		if(time>2&&isPressing==true)
		{
		Up();
		isPressing=false;
		index++;
		time=jilvtime;
		}

	}
	}
}
