/*
 * Fades the logo's tint alpha to zero after showTime seconds and then hides it; a touch before the
 * fade starts begins it at once and plays a click.
 */
using UnityEngine;

public class Logo : MonoBehaviour {
	bool tweening = false;
	void Start () {
		tween(showTime);
	}

	void onTouchDown(Touch touch) {
		if (tweening) { return; }
		tween(0);
		UIManager.singleton.playClickSound();
	}

	void tween(float delay) {
		Tween tw = new Tween(new MatWrapper(this, "_TintColor"), hideTime, delay, Equations.outCubic);
		tw.to("a", 0);
		UIManager.tweener.addTweenRemoveLast(this, tw);
		tw.onStart = delegate() {
			tweening = true;
		};
		tw.onComplete = delegate() {
			GO.visible(this, false);
		};
	}	
	
	public float showTime = 2;
	public float hideTime = 0.5f;
}
