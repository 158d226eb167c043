using UnityEngine;

/// <summary>
/// Loops a vertical sprite sheet; count is never changed, so it plays forever.
/// </summary>
public class zhendonghua : MonoBehaviour {
	public float time = 0.1f;//帧与帧之间的时间点
	private float jilvtime;//时间点的记录
	public int zhenshu = 21 ;//图片的总帧数
	private int jilvzhenshu;//总帧数的纪录 
	public float zheny;
	int count=3;
	// Use this for initialization
	void Start () {
		jilvtime=time;
		jilvzhenshu = zhenshu;
	}

	// Update is called once per frame
	void Update () {
		PlayAnimation();

	}
	//播放动画的方法
	private void PlayAnimation(){
		time-=Time.deltaTime;
				if(time<=0&&zhenshu>0&&count>0)
		{
			zhenshu--;
			renderer.material.SetTextureOffset("_MainTex",new Vector2(0,(float)zhenshu/(float)jilvzhenshu));
			if(zhenshu==0)
			{renderer.material.mainTextureOffset=new Vector3(0,0);
			  // Resets to the full count, so the next tick shows offset (total-1)/total again.
			  zhenshu=jilvzhenshu;//依次播放
			 
			}
			 
			time=jilvtime;
		}
	}
	void OnDestroy(){
		// Non-combo instances shift the sibling w5 sheet down one fifth on destroy, which needs a
		// parent holding w5.
		if(tag!="combo"){
			transform.parent.Find("w5").renderer.material.mainTextureOffset-=new Vector2(0,0.2f);
		}
	}
}
