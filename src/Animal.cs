/*
 * An animal target whose body now and then plays a random sprite-sheet animation while the game
 * runs. It reacts to a hit with a scale pulse, a detached flying part and a blood effect, and it
 * can be tweened down one slot. Hit settings live in the static info, which Info.init must set
 * before any hit.
 */
using UnityEngine;
using System;

public class Animal : Actor 
{
	[Serializable]
	public class Info
	{
		public Tween.Info hitInfo;
		public LayerMask mainRigidBodyLayerMask;
		public GameObject bloodPrefab;
		public Vector3 bloodOffset;
		public float hitScale = 1.1f;
		public float force = 500;
		
		public void init()
		{
			// All animals read these settings through the static field, so the last Info
			// initialised wins.
			Animal.info = this;
			if(bloodPrefab==null)
				throw new Exception("bloodPrefab == null");
		}
	}
	public static Info info;
	
	public Texture chuanzhong;
	public Texture[] tiaodou;
	public Texture zhengchang;
	public float time;
	public float zhentime;
	public int[] zhenshu;
	public float[] tinglingx;
	public float[] tinglingy;
	public float[] offsety;
	public int jilv = 20;
	GameObject childobj;
	float initialTime;
	float initialZhentime;
	int random;
	int random2;
	bool suijikaiguan1 = true;
	bool suijikaiguan2 = true;
	int jilvzhenshu;
	void Awake()
	{
		if(teamId<0)
			throw new Exception("teamId < 0");
		if(audio==null)
			throw new Exception("audio == null");
		if(tiaodou.Length == 0)
			throw new Exception("tiaodou.Length == 0");
		if(zhengchang == null)
			throw new Exception("zhengchang == null");
		if(chuanzhong == null)
			throw new Exception("chuanzhong == null");
	}
	
	void Start () 
	{
		if(tag!="jiaoxue")
		{
			rbActor.mainRigidBody.gameObject.layer = 8;
		}
		initialTime = time;
		initialZhentime = zhentime;
		childobj = GetComponentInChildren<Rigidbody>().gameObject;
		// With a single sequence, its frame count is kept here for restoring after each play.
		if (zhenshu.Length == 1)
			jilvzhenshu = zhenshu[0];
	}
	void PlayAnimation()
	{

		if (childobj.renderer.material.mainTexture != chuanzhong)
		{
			time = time - Time.deltaTime;
			if (time <= 0)
			{
				// The 0–99 roll happens once per expired timer; with jilv at 20, about one expiry
				// in five starts an animation.
				if (suijikaiguan1)
				{
					random = UnityEngine.Random.Range(0,100);
					suijikaiguan1 = false;
				}
				if (random < jilv)
				{
					// With several sequences, one of the first two is picked. Its starting frame
					// count is kept because zhenshu is counted down in place.
					if (zhenshu.Length > 1 && suijikaiguan2 )
					{
						random2 = UnityEngine.Random.Range(0,2);
						suijikaiguan2 = false;
						jilvzhenshu = zhenshu[random2];
					}

					zhentime = zhentime - Time.deltaTime;				
					if (zhentime <= 0 && zhenshu[random2] > 0)
					{

						zhenshu[random2]--;
						// Reaching zero restores the normal texture, restarts the wait and refills
						// the count for next time.
						if(zhenshu[random2] == 0 )
						{
			
							childobj.renderer.material.mainTexture = zhengchang;
							childobj.renderer.material.mainTextureScale = new Vector2(1, 1);
							childobj.renderer.material.mainTextureOffset = new Vector2(0, 0);
							time = initialTime;
							suijikaiguan1 = true;
							suijikaiguan2 = true;
							zhenshu[random2] = jilvzhenshu;
						}
						else
						{	
							childobj.renderer.material.mainTexture = tiaodou[random2];
							childobj.renderer.material.mainTextureScale = new Vector2(tinglingx[random2], offsety[random2]);
							// The vertical offset is remaining frames over total: with 4 frames it
							// steps 3/4, 2/4, 1/4 before the reset.
							childobj.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, (float)zhenshu[random2] / (float)jilvzhenshu));
							zhentime = initialZhentime;
						}
					}
				}
				else
				{
					// A failed roll restarts the wait and rolls again at the next expiry.
					time = initialTime;
					suijikaiguan1 = true;
				}
			}
		}
	}
	void FixedUpdate () 
	{
		if(App.singleton.isPlaying)
		{
			PlayAnimation();
		}
	}
	
	public void hit(Vector3 hitPoint)
	{
		Tween tween = new Tween(transform, info.hitInfo)
			.from("localScale",Vector3.one*info.hitScale);
		App.tweener.addTweenRemoveLast(tween);
		// One random sub-rigidbody, if there is one, is released to physics, pushed away from the
		// animal's centre and moved under temp.
		Rigidbody rb = rbActor.getRandomSubRigidbody(true);
		if(rb != null)
		{
			rb.isKinematic = false;
			Vector3 delta = rb.position - transform.position;
			rb.AddForce(delta.normalized * info.force);
			rb.transform.parent = App.singleton.temp;
		}
		GameObject blood = Instantiate(info.bloodPrefab) as GameObject;
		blood.transform.parent = App.singleton.temp;
		blood.transform.position = hitPoint+info.bloodOffset;
		
	}
	
	public void tweenDown(float yOffset)
	{
		Tween tween = new Tween(transform, 0.5f, 0, Equations.outCubic).
			by("localPosition",Vector3.down*yOffset);
		App.tweener.addTweenRemoveLast(tween);
	}

	protected override void onDead()
	{
		base.onDead();
		audio.Play();
	}
}
