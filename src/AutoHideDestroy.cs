/*
 * After time seconds from Start, a delayed Invoke by method name runs doSomeThine, which makes one
 * GO call chosen by hideOrDestry.
 */
using UnityEngine;

public class AutoHideDestroy: MonoBehaviour {
	public enum Enum {
		hide,
		show,
		destroy
	}
	
	public Enum hideOrDestry;
	public float time = 2;
	
	// Use this for initialization
	void Start () {
		this.Invoke("doSomeThine",time);
	}
	
	void doSomeThine() {
		if(hideOrDestry  == Enum.hide)
			GO.visible(this, false);
		else if(hideOrDestry == Enum.show)
			GO.visible(this, true);
		else if(hideOrDestry == Enum.destroy)
			GO.destroyChildren(this);
	}

}
