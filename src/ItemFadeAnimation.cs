/*
 * Slides a list item out along one axis to fadeoutPos over 0.1 seconds and then hides it, while
 * fade-in only re-enables renderers. Start parks the item at fadeoutPos on x. A private Tweener is
 * created in Awake and advanced in Update, so the fade and move tweens run only while this
 * component updates.
 */
using UnityEngine;

public class ItemFadeAnimation : TouchAnimation{
	
	public float fadeinPos;
	public float fadeoutPos;
	private Tweener tweener;

	void Awake()
	{
		tweener = new Tweener();
	}
	
	public void Start()
	{
		Vector3 pos = transform.localPosition;
		pos.x = fadeoutPos;
		transform.localPosition = pos;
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
		
		List3d list = transform.parent.GetComponent<List3d>();
		// When the parent List3d has _XorY false the item slides out on y. Otherwise it slides out
		// on x, and that includes the case where no List3d parent is found.
		if(list && !list._XorY)
		{
			pos.y = fadeoutPos;
		}else{
			pos.x = fadeoutPos;
		}
		Tween tween = new Tween(transform,0.1f,0,Equations.linear);
		tween.to("localPosition", pos);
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
