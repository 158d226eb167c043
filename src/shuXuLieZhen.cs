using UnityEngine;

/// <summary>
/// A coin that bursts outward for one second, then homes on mainPanel/G2, updates the gold display
/// and destroys itself.
/// </summary>
public class shuXuLieZhen : MonoBehaviour{
	public float time = 0.05f;//帧与帧之间的时间点
	private float jilvtime;//时间点的记录
	public int zhenshu = 21 ;//图片的总帧数
	private int jilvzhenshu;//总帧数的纪录 
	public float zheny;

	private float time2=1.0f;
	void Start () {
		// Detaching keeps the coin alive while its spawner parent is destroyed two seconds later.
		if(transform.parent!=null)
		{Destroy(transform.parent.gameObject,2.0f);
		 transform.parent=null;
		}
		jilvtime=time;
		jilvzhenshu = zhenshu;
		speed=Random.Range(0.01f,0.03f);
		speed2=Random.Range(-0.05f,0.05f);
		speed3=Random.Range(-0.05f,0.05f);
		pos=GameObject.Find("mainPanel/G2").transform.position;

	}
	private Vector3 pos;
	private float speed,speed2,speed3;
	// Update is called once per frame
	void Update () {	
	PlayAnimation();
	if(time2>0)
	{
		time2-=Time.deltaTime;
		transform.localScale+=new Vector3(speed,speed,0);
		transform.Translate(speed2,speed3,speed);
	}
	else
	{	transform.LookAt(pos);
		// Within 0.5 units the score and sound fire every frame until the delayed destroy lands
		// half a second later.
		if(Vector3.Distance(transform.position,pos)<0.5f)
		{  
		    Zoo6UI.singleton.setmainGold(Zoo6.singleton.score);
			if(!audio.isPlaying)
			{
				audio.Play();
			}
			Destroy(gameObject,0.5f);
		}

		transform.Translate(Vector3.forward*Time.deltaTime*20);
		transform.localScale-=new Vector3(0.05f,0.05f,0);

	}	
	}
	//播放动画的方法
	private void PlayAnimation(){
	time-=Time.deltaTime;
		if(time<=0&&zhenshu>0)
		{
			zhenshu--;
			if(zhenshu==0)
			{renderer.material.mainTextureOffset=new Vector3(0,0);
			  // Wraps to the full count so the sheet loops downward; for 21 frames the offset
			  // steps 20/21, 19/21 down to 0 on every pass.
			  zhenshu=jilvzhenshu;//依次播放
			}
			else
			{
			renderer.material.SetTextureOffset("_MainTex",new Vector2(0,(float)zhenshu/(float)jilvzhenshu));
			 
			}
			time=jilvtime;
		}

	}
}
