/*
 * Tweens a material's "color" property through a list of Info steps, where each step names indices
 * into colors, and hands each tween to either the UI tweener or the app tweener. Awake falls back
 * to the renderer's material and throws if colors or tweenInfos is empty. Start and the touch,
 * trigger and collision callbacks call play when their flag is set in triggerEvent. play builds
 * one tween and advances currIndex, and when loop or a cleared playOneTween asks for it, starts
 * the next step through onComplete.
 */
using UnityEngine;

public class TweenMaterial : MonoBehaviour
{
	public enum TWEENER
	{
		UITweener	= 0,
		AppTweener	= 1,
	}
	
	public Material 	element;
	public TWEENER		tweener = TWEENER.UITweener;
	public TweenTransform.TriggerEvent triggerEvent;
	public bool loop = false;
	
	public TweenMaterial.Info[] tweenInfos;
	public Color[] colors;
	
	private int currIndex = 0;

	private void Awake()
	{
		if(element == null)
		{
			element = renderer.material;
		}
		
		if(colors.Length == 0)
		{
			throw new System.Exception("colors.Length == 0");
		}
		
		if(tweenInfos.Length == 0)
		{
			throw new System.Exception("tweenInfos.Length == 0");
		}
	}

	public bool replayEnable = true;
	public bool playOneTween = true;
	
	private void play()
	{
		// After the last info, playback starts over only when replayEnable is set; else nothing plays.
		if(currIndex >= tweenInfos.Length && replayEnable)
		{
			currIndex = 0;
		}
		else if(currIndex >= tweenInfos.Length)
		{
			return;
		}
		
		Info info = tweenInfos[currIndex];
		
		Tween tween = new Tween(element, info);
		
		// A fromIndex of -1 tweens from the current color to colors[toIndex], and a toIndex of -1
		// tweens from colors[fromIndex] to the current color; otherwise both ends come from
		// colors.
		if(info.fromIndex == -1)
		{
			tween.to("color", colors[info.toIndex]);
		}
		else if(info.toIndex == -1)
		{
			tween.from("color", colors[info.fromIndex]);
		}
		else
		{
			tween.fromTo("color", colors[info.fromIndex], colors[info.toIndex]);
		}
		
		if(tweener == TWEENER.UITweener)
			UIManager.tweener.addTween(info, tween);
		else
			App.tweener.addTween(info, tween);
		
		currIndex++;
		
		// With three infos and loop set, the third play resets currIndex to 0 and chains play, so
		// step 0 follows step 2 without end.
		if(currIndex >= tweenInfos.Length)
		{
			if(loop)
			{
				currIndex = 0;  //超過陣列，重頭開始
				tween.onComplete = new Tween.Function(play); //call function
			}
		}
		else if(!playOneTween)
		{
			tween.onComplete = new Tween.Function(play); //call function
		}
	}
	
	private void Start()
	{
		// triggerEvent is tested as a bit set, so any overlap with the START flag makes the
		// sequence play on Start.
		if((triggerEvent & TweenTransform.TriggerEvent.START) > (TweenTransform.TriggerEvent)0)
		{
			play();
		}
	}
	
	private void onTouchDown(Touch touch)
	{
		if((triggerEvent & TweenTransform.TriggerEvent.ON_TOUCH_DOWN) > (TweenTransform.TriggerEvent)0)
		{
			play();
		}
	}
	
	private void onTouchUpAsButton(Touch touch)
	{
		if((triggerEvent & TweenTransform.TriggerEvent.ON_TOUCH_UP_AS_BUTTON) > (TweenTransform.TriggerEvent)0)
		{
			play();
		}
	}
	
	private void onTouchUp(Touch touch)
	{
		if((triggerEvent & TweenTransform.TriggerEvent.ON_TOUCH_UP) > (TweenTransform.TriggerEvent)0)
		{
			play();
		}
	}
	
	private void onTouchEnter(Touch touch)
	{
		if((triggerEvent & TweenTransform.TriggerEvent.ON_TOUCH_ENTER) > (TweenTransform.TriggerEvent)0)
		{
			play();
		}
	}
	
	private void onTouchExit(Touch touch)
	{
		if((triggerEvent & TweenTransform.TriggerEvent.ON_TOUCH_EXIT) > (TweenTransform.TriggerEvent)0)
		{
			play();
		}
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if((triggerEvent & TweenTransform.TriggerEvent.ON_TRIGGER_ENTER) > (TweenTransform.TriggerEvent)0)
		{
			play();
		}
	}
	
	private void OnTriggerExit(Collider other)
	{
		if((triggerEvent & TweenTransform.TriggerEvent.ON_TRIGGER_EXIT) > (TweenTransform.TriggerEvent)0)
		{
			play();
		}
	}
	
	private void OnCollisionEnter(Collision collision)
	{
		if((triggerEvent & TweenTransform.TriggerEvent.ON_COLLISION_ENTER) > (TweenTransform.TriggerEvent)0)
		{
			play();
		}
	}
	
	private void OnCollisionExit(Collision collision)
	{
		if((triggerEvent & TweenTransform.TriggerEvent.ON_COLLISION_EXIT) > (TweenTransform.TriggerEvent)0)
		{
			play();
		}
	}
	
	[System.Serializable]
	new public class Info : Tween.Info
	{
		public int fromIndex 	= -1;
		public int toIndex 		= 0; 
		
		public Info() : base() {}
	}
}
