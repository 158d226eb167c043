/*
 * Represents one entry of a List3d. It holds display text and arbitrary user data, and passes
 * mouse click, press and drag events to the List3d on its parent. It shows, hides or repositions
 * itself through a UIAnimation when one is attached; otherwise it toggles renderers or sets its
 * local position directly.
 */
using UnityEngine;

public class Item3d : MonoBehaviour {
	
	public object userData;
	
	private string _text;
	private bool _itemVisible;
	
	public string text{
		get{ return _text;}
		set
		{
			// The TextMesh is updated only when present, but the stored text is kept either way so
			// List3d.find can still match it.
			TextMesh tm = GetComponent<TextMesh>();
			if(tm){
				tm.text = value;
			}
			_text = value;
		}
	}
	
	void OnMouseUpAsButton() {
		List3d list = transform.parent.GetComponent<List3d>();
		list.handleClick(this);
	}
	
	void OnMouseDown() {
		List3d list = transform.parent.GetComponent<List3d>();
		list.OnMouseDown();
	}
	
	void OnMouseDrag() {
		List3d list = transform.parent.GetComponent<List3d>();
		list.OnMouseDrag();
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

		// The collider follows the visibility flag after either branch, so a hidden item stops
		// getting mouse events even while its fade-out is still running.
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
