using UnityEngine;

/// <summary>
/// Sprite sheet player that loops, or with once set stops after one pass on offset zero.
/// </summary>
public class zhendonghua_chengjiu : MonoBehaviour {
	public float time = 0.1f;//帧与帧之间的时间点
	private float jilvtime;//时间点的记录
	public int zhenshu = 21 ;//图片的总帧数
	private int jilvzhenshu;//总帧数的纪录 
	public bool  once;
	bool finished=false;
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
		if(!finished)
		{
		time-=Time.deltaTime;
				if(time<=0&&zhenshu>0)
		{
			zhenshu--;
			if(zhenshu==0)
			{
				renderer.material.mainTextureOffset=new Vector3(0,0);
			  	// Wraps to the full count; for 21 frames the offsets run 20/21 down to 1/21, then
			  	// 0, on every pass.
			  	zhenshu=jilvzhenshu;//依次播放
				
				if(once)
				{
					
						finished=true;

						// Reactivates this object and all children once the single pass ends.
						gameObject.SetActiveRecursively(true);
				}
			}
			else
			{
			renderer.material.SetTextureOffset("_MainTex",new Vector2(0,(float)zhenshu/(float)jilvzhenshu));
			 
			}
			 
			time=jilvtime;
		}
		}
	}
}
