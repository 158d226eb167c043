/*
 * Slides a list item 20 units left or right of its current local position over 0.1 seconds before
 * hiding it, taking the direction from the FaceState given. Fade-in only re-enables renderers. A
 * private Tweener, created in Awake and advanced in Update, runs these tweens and the 0.2-second
 * moves.
 */
using UnityEngine;

public class ItemFadeAnimation1 : TouchAnimation{
	

	private Tweener tweener;

	void Awake()
	{
		tweener = new Tweener();
	}
	
	// Update is called once per frame
	void Update () {
		tweener.update(Time.deltaTime);
	}
	
	public override void fadein(FaceState state){
		visible = true;
	}
	
	public override void fadeout(FaceState state){
		Vector3 pos = transform.localPosition;
		
		Tween tween = new Tween(transform,0.1f,0,Equations.linear);
		if(state == FaceState.FaceOut_Left_Top)
		{
			tween.to("localPosition", pos + new Vector3(-20,0,0));
		
		}else if(state == FaceState.FaceOut_Right_Botton)
		{
			tween.to("localPosition", pos + new Vector3(20,0,0));
			
		}
		tweener.addTweenRemoveLast(tween);
		tween.onComplete = ()=>{
			visible = false;
		};
	}
	
	public override void move(Vector3 pos)
	{
		Tween tween = new Tween(transform,0.2f,0,Equations.linear);
		tween.to("localPosition", pos);
		tweener.addTweenRemoveLast(tween);
	}
	
	public bool visible{
		get{
			return renderer.enabled;
		}
		set
		{
			renderer.enabled = value;
			
			Renderer []rs = GetComponentsInChildren<Renderer>();
			foreach(Renderer r in rs)
			{
				r.enabled = value;
			}
		}
		
	}
}
