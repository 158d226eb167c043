/*
 * Keeps two transforms, normal and touchDown. onTouchDown and onTouchUp pass both to
 * GO.visibleWithOutCollider with opposite flags, and Awake fills in any that were not assigned.
 */
using UnityEngine;

public class TouchStateAnimation : MonoBehaviour{
	public Transform normal;
	public Transform touchDown;
	
	void Awake(){
		if(normal == null){
			normal = transform.Find("normal");	
		}
		if(normal == null){
			normal = transform;
		}
		if(normal == null){
			throw new System.Exception();
		}
		if(touchDown == null){
			touchDown = transform.Find("touchDown");	
		}
		// Unlike normal, touchDown has no fallback, so Awake throws if it is absent.
		if(touchDown == null){
			throw new System.Exception();
		}
		GO.visibleWithOutCollider(touchDown, false);
	}
	
	void onTouchDown(Touch touch){
		GO.visibleWithOutCollider(normal, false);
		GO.visibleWithOutCollider(touchDown, true);
	}
	
	void onTouchUp(Touch touch){
		GO.visibleWithOutCollider(normal, true);
		GO.visibleWithOutCollider(touchDown, false);
	}
}
