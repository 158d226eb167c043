/*
 * Entry of a RingList3d: it stores display text and user data and passes touch events, with the
 * touch position, to the RingList3d on its parent. It shows, hides or moves itself through a
 * UIAnimation when one is present; otherwise it toggles renderers or sets its local position.
 */
using UnityEngine;

public class RingItem3d : MonoBehaviour {
	
	public object userData;
	
	private string _text;
	private bool _itemVisible;
	
	public string text{
		get{ return _text;}
		set
		{
			TextMesh tm = GetComponent<TextMesh>();
			if(tm){
				tm.text = value;
			}
			_text = value;
		}
	}
	
	void onTouchUpAsButton(Touch touch) {
		RingList3d list = transform.parent.GetComponent<RingList3d>();
		list.handleClick(this);
	}
	
	void onTouchDown(Touch touch) {
		RingList3d list = transform.parent.GetComponent<RingList3d>();
		// The screen position is passed as a Vector3 whose z is zero.
		list.OnTouchDown((Vector3)touch.position);
	}
	
	void onTouchMove(Touch touch) {
		RingList3d list = transform.parent.GetComponent<RingList3d>();
		list.OnTouchDrag((Vector3)touch.position);
	}
	
	void onTouchUp(Touch touch) {
		RingList3d list = transform.parent.GetComponent<RingList3d>();
		list.OnTouchUp((Vector3)touch.position);
	}
	
	
	public bool itemVisible { get { return _itemVisible; }}
	
	public void setItemVisible(bool value, FaceState state){		
		_itemVisible = value;
		UIAnimation ani = GetComponent<UIAnimation>();
		if(ani)
		{
			if(value){
				ani.fadein(state);
			}else{
				ani.fadeout(state);
			}
		}else{
			renderer.enabled = value;
			foreach(Transform child in transform) {
				child.renderer.enabled = value;
			}
		}

		// The collider is enabled or disabled with the visibility flag after either branch, even
		// while a fade animation is still running.
		Collider collider = GetComponent<Collider>();
		collider.enabled = value;
	}
	
	public void move(Vector3 pos)
	{
		UIAnimation ani = GetComponent<UIAnimation>();
		if(ani)
		{
			ani.move(pos);
		}else{
			transform.localPosition = pos;
		}
	}
	
}
