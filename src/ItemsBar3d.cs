/*
 * Lays out its children in a row spaced by offset and lets the user drag the whole bar along one
 * axis. updateItemsBar runs from Awake, sorts the children by position and places each with
 * addItem. The touch handlers project the touch ray onto a plane facing along the camera's forward
 * and move the bar on x when offset.x is positive, else on y. Releasing starts an inertia tween on
 * the shared UIManager tweener, and when it completes the bar is tweened back inside minPos and
 * maxPos.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemsBar3d : MonoBehaviour {
	public Vector3 offset;
	
	//显示在左右两侧
	public bool bothSides;
	
	public bool dragEnable;
	public Vector3 minPos;
	public Vector3 maxPos;
	
	public void Awake(){
		updateItemsBar();
	}

	public void updateItemsBar()
	{
		updateItemsBar(null);
	}
	
	public void updateItemsBar(System.Comparison<Transform> compare)
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform child in transform)
		{
			list.Add(child);
		}
		if(compare!=null){
			list.Sort(compare);
		}else{
			list.Sort(defaultCompare);
		}
		
		
		int i = 0;
		foreach(Transform child in list)
		{
			addItem(child, i++);
		}
	}
	
	/// <summary>
	/// Orders children left to right when offset.x is positive, otherwise top to bottom, with
	/// higher y first.
	/// </summary>
	int defaultCompare(Transform x, Transform y)
	{
		if (offset.x > 0)
		{
			if(x.position.x > y.position.x)
			{
				return 1;
			}else if(x.position.x < y.position.x){
				return -1;
			}
		}else {
			if(x.position.y < y.position.y)
			{
				return 1;
			}else if(x.position.y > y.position.y){
				return -1;
			}
		}

		return 0;
	}
	
	public void addItem(Transform item, int index)
	{
		// Rotation and scale are read before reparenting and restored after it, because assigning
		// parent keeps the world transform and so changes the local values. oldPos is the position
		// in this bar's space just before the new slot is set, and it is sent to any
		// onPositionChange receiver.
		Quaternion rotation = item.localRotation;
		Vector3 scale = item.localScale;
		item.parent = transform;
		Vector3 oldPos = item.localPosition;
		item.localRotation = rotation;
		item.localScale = scale;
		
		if(!bothSides)
		{
			item.localPosition = offset * index;
		}else{
			// Even indices go forward and odd ones go backward: index 0 sits at 0, 1 at -offset, 2
			// at offset, and 3 at -2 times offset.
			int i = index;
			int j = i % 2;
			if(j==0)
				item.localPosition = offset * i / 2;
			else
				item.localPosition = - offset * (i+1) / 2;
		}
		
		item.SendMessage("onPositionChange", oldPos, SendMessageOptions.DontRequireReceiver);
		
		
		if(dragEnable)
		{
			Message2Parent msg = item.GetComponent<Message2Parent>();
			if(msg==null){
				item.gameObject.AddComponent<Message2Parent>();
			}
		}
	}
	
	public void addItem(Transform item)
	{
		// childCount is read before addItem reparents the item, so an item that is not yet a child
		// takes the slot right after the existing children.
		addItem(item, transform.childCount);
	}
	
	void onTouchDown(Touch touch) {
		Ray ray = TouchInput.ray;
		// Records where the touch hits a plane through the bar, which becomes the reference for
		// the first move. Removing the tweens keyed by this transform stops any inertia or
		// bounce-back still running.
		Plane plane = new Plane(Camera.main.transform.forward,transform.position);
		PlaneUtil.planeRaycast(plane, ray, out lastDragPos);
		
		//暂停动画
		UIManager.tweener.removeByKey(transform);
	}
	
	Vector3 lastDragPos;
	void onTouchMove(Touch touch) {
		Ray ray = TouchInput.ray;
		Plane plane = new Plane(Camera.main.transform.forward,transform.position);	
		
		Vector3 pos;
		PlaneUtil.planeRaycast(plane, ray, out pos);
		Vector3 delta = pos - lastDragPos;
		lastDragPos = pos;
		
		// Only the axis chosen by offset.x moves, and z is zeroed so the bar stays on its plane.
		if(offset.x > 0)
		{
			delta.y = 0;
			delta.z=0;
			transform.localPosition += delta;
		}else{
			delta.x = 0;
			delta.z=0;
			transform.localPosition += delta;
		}
	}
	
	void onTouchUp(Touch touch) {
		Ray ray = TouchInput.ray;
		Plane plane = new Plane(Camera.main.transform.forward,transform.position);	
		
		Vector3 pos;
		PlaneUtil.planeRaycast(plane, ray, out pos);
		// delta is the movement since the last onTouchMove. A release with no movement on the axis
		// skips the fling and goes straight to the bounds check.
		Vector3 delta = pos - lastDragPos;
		
		if(offset.x > 0)
		{
			if(Mathf.Abs(delta.x) == 0)
			{
				dragTweenCompleatX();
				return;
			}
			
			delta.y = 0;
			delta.z=0;
			// Flings the bar by 12.5 times that last step over 0.75 seconds, easing out. For
			// example, a final step of 0.04 carries it 0.5 further before the bounds are checked.
			Tween tween = new Tween(transform,0.75f, 0, Equations.outCubic);
			tween.by("localPosition",delta*12.5f);
			tween.onComplete = dragTweenCompleatX;
			UIManager.tweener.addTweenRemoveLast(tween);
		}else{
			if(Mathf.Abs(delta.y) == 0)
			{
				dragTweenCompleatY();
				return;
			}
			
			delta.x = 0;
			delta.z=0;
			Tween tween = new Tween(transform,0.75f, 0, Equations.outCubic);
			tween.by("localPosition",delta*12.5f);
			tween.onComplete = dragTweenCompleatY;
			UIManager.tweener.addTweenRemoveLast(tween);
		}

	}
	
	void dragTweenCompleatX()
	{
		// Compares world x with the bounds but tweens localPosition to the whole bound vector, so
		// y and z also take that bound's values.
		if(transform.position.x > maxPos.x)
		{
			Tween tween = new Tween(transform,0.5f, 0, Equations.inCubic);
			tween.to("localPosition",maxPos);
			UIManager.tweener.addTweenRemoveLast(tween);
		}else if(transform.position.x < minPos.x)
		{
			Tween tween = new Tween(transform,0.5f, 0, Equations.inCubic);
			tween.to("localPosition",minPos);
			UIManager.tweener.addTweenRemoveLast(tween);
		}
	}
	
	void dragTweenCompleatY()
	{
		if(transform.position.y > maxPos.y)
		{
			Tween tween = new Tween(transform,0.5f, 0, Equations.inCubic);
			tween.to("localPosition",maxPos);
			UIManager.tweener.addTweenRemoveLast(tween);
		}else if(transform.position.y < minPos.y)
		{
			Tween tween = new Tween(transform,0.5f, 0, Equations.inCubic);
			tween.to("localPosition",minPos);
			UIManager.tweener.addTweenRemoveLast(tween);
		}
	}
}
