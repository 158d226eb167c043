/*
 * Flies one to three star clones to slots taken from pos, one after another, playing a sound and a
 * short firework at each arrival. Showxinxing clones the star prefab once per given transform into
 * list, hidden and enlarged, and sets isShowing; FixedUpdate picks the target slots by the list
 * count; RemoveAll destroys the stars.
 */
using UnityEngine;
using System.Collections.Generic;

public class showxingxing :MonoBehaviour {
	protected static showxingxing _singleton = null;
	public  GameObject xingxing;
	bool isShowing;
	public Transform[] pos;
	public float speed;
	public float scale;
	public AudioClip sound;
	public GameObject yanhua;
	public float bigScale;
	private float time;
	public static showxingxing singleton
	{
		get
		{
			
			return _singleton;
		}
		
	}
	// Use this for initialization
	void Awake(){
		// A missing star prefab fails at load instead of at the first Showxinxing call.
		if(xingxing==null){
			throw new System.Exception("xingxing == null");
		}
		// The first instance to wake stays the singleton; later ones never replace it.
		if(_singleton==null){
			_singleton = this;
		}
	}

	 List<GameObject> list=new List<GameObject>();

	/// <summary>
	/// At most one star moves per fixed step: each else-if reaches a star only once every earlier
	/// star has reached its slot.
	/// </summary>
	void FixedUpdate () {
		if(isShowing)
		{
			time+=Time.deltaTime;

		if(list.Count==3)
		{
			list[0].GetComponent<Renderer>().enabled=true;
			// A star moves while its x exceeds its slot's x, so speed must carry it toward smaller
			// x or this branch never ends.
			if(list[0].GetComponent<Transform>().position.x>pos[0].position.x)
			{
				list[0].GetComponent<Transform>().Translate(speed,0,0);
				list[0].GetComponent<Transform>().localScale-=new Vector3(scale,scale,scale);
				// Checked right after the move, so the sound and firework fire once, in the step
				// that crosses the slot; the firework lives one second.
				if(list[0].GetComponent<Transform>().position.x<=pos[0].position.x)
				{
					list[0].GetComponent<AudioSource>().clip= sound;
					list[0].GetComponent<AudioSource>().Play();
					GameObject firework=(GameObject)Instantiate(yanhua,list[0].GetComponent<Transform>().position,Quaternion.identity);
					Destroy(firework,1f);
					list[1].GetComponent<Renderer>().enabled=true;
				}
			}
			else
			if(list[1].GetComponent<Transform>().position.x>pos[1].position.x)
			{
				list[1].GetComponent<Transform>().Translate(speed,0,0);
				list[1].GetComponent<Transform>().localScale-=new Vector3(scale,scale,scale);
				if(list[1].GetComponent<Transform>().position.x<=pos[1].position.x)
				{
					list[1].GetComponent<AudioSource>().clip= sound;
					list[1].GetComponent<AudioSource>().Play();
					GameObject firework=(GameObject)Instantiate(yanhua,list[1].GetComponent<Transform>().position,Quaternion.identity);
					Destroy(firework,1f);
					list[2].GetComponent<Renderer>().enabled=true;
				}
			}
			else
			if(list[2].GetComponent<Transform>().position.x>pos[2].position.x)
			{
				list[2].GetComponent<Transform>().Translate(speed,0,0);
				list[2].GetComponent<Transform>().localScale-=new Vector3(scale,scale,scale);
				if(list[2].GetComponent<Transform>().position.x<=pos[2].position.x)
				{
					list[2].GetComponent<AudioSource>().clip= sound;
					list[2].GetComponent<AudioSource>().Play();
					GameObject firework=(GameObject)Instantiate(yanhua,list[2].GetComponent<Transform>().position,Quaternion.identity);
					Destroy(firework,1f);
				}
			}
		}
		else if(list.Count==2)
		{
			// Two stars target pos[3] and pos[4], each revealed as it starts moving; a single star
			// reuses pos[1].
			if(list[0].GetComponent<Transform>().position.x>pos[3].position.x)
			{
				list[0].GetComponent<Renderer>().enabled=true;
				list[0].GetComponent<Transform>().Translate(speed,0,0);
				list[0].GetComponent<Transform>().localScale-=new Vector3(scale,scale,scale);
				if(list[0].GetComponent<Transform>().position.x<=pos[3].position.x)
				{
					list[0].GetComponent<AudioSource>().clip= sound;
					list[0].GetComponent<AudioSource>().Play();
					GameObject firework=(GameObject)Instantiate(yanhua,list[0].GetComponent<Transform>().position,Quaternion.identity);
					Destroy(firework,1f);
				}
			}
			else
			if(list[1].GetComponent<Transform>().position.x>pos[4].position.x)
			{
				list[1].GetComponent<Renderer>().enabled=true;
				list[1].GetComponent<Transform>().Translate(speed,0,0);
				list[1].GetComponent<Transform>().localScale-=new Vector3(scale,scale,scale);
				if(list[1].GetComponent<Transform>().position.x<=pos[4].position.x)
				{
					list[1].GetComponent<AudioSource>().clip= sound;
					list[1].GetComponent<AudioSource>().Play();
					GameObject firework=(GameObject)Instantiate(yanhua,list[1].GetComponent<Transform>().position,Quaternion.identity);
					Destroy(firework,1f);
				}
			}
		}
		else if(list.Count==1)
		{
			if(list[0].GetComponent<Transform>().position.x>pos[1].position.x)
			{
				list[0].GetComponent<Renderer>().enabled=true;
				list[0].GetComponent<Transform>().Translate(speed,0,0);
				list[0].GetComponent<Transform>().localScale-=new Vector3(scale,scale,scale);
				if(list[0].GetComponent<Transform>().position.x<=pos[1].position.x)
				{
					list[0].GetComponent<AudioSource>().clip= sound;
					list[0].GetComponent<AudioSource>().Play();
					GameObject firework=(GameObject)Instantiate(yanhua,list[0].GetComponent<Transform>().position,Quaternion.identity);
					Destroy(firework,1f);
				}
			}
		}

		}
	}
	/// <summary>
	/// Appends to list, so only a total of one to three stars between RemoveAll calls gets
	/// animated; isVictory is not read.
	/// </summary>
	public void Showxinxing(bool isVictory,Transform[] tsform){

		 
		for(int i=0;i<tsform.Length;i++)
		{
			// Spawns 5 units right of the source, keeping its y and z: a source at (2,1,0) gives
			// (7,1,0).
			GameObject obj=Instantiate(xingxing,new Vector3(tsform[i].position.x+5,tsform[i].position.y,tsform[i].position.z),xingxing.transform.rotation)as GameObject;
			obj.transform.parent=transform;
			obj.GetComponent<Renderer>().enabled=false;
			obj.transform.localScale=new Vector3(bigScale,bigScale,bigScale);
			list.Add(obj);
		}

		isShowing=true;
		}
	public void RemoveAll()
		{
			time=0;

			// Includes this object's own Renderer if it has one; list entries are removed at once
			// while Destroy waits for frame end, and isShowing stays true.
			Renderer[] arr=transform.GetComponentsInChildren<Renderer>();
			if(arr.Length>0)
			{
				foreach(Renderer rend in arr)
				{
					Destroy(rend.gameObject);
					list.Remove(rend.gameObject);
				}
			}
	}

}
