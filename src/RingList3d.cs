using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Carousel of the RingItem3d children, spread evenly on a horizontal circle facing the camera: a
/// sideways drag turns the ring, and a click that does not end a drag is sent on like List3d's.
/// </summary>
public class RingList3d : MonoBehaviour {
	public float radius = 1;
	public float degreesPerPixel = 0.5f;
	/// <summary>
	/// Pixels the touch must move from the press before it counts as a drag.
	/// </summary>
	public float dragThreshold = 5;
	public MonoBehaviour onHandleObjct;
	public string onListItemClickFunction = "onListItemClick";

	private float _angle = 0;
	private Vector3 _pressPos;
	private Vector3 _lastPos;
	private bool _draging = false;

	void Start() {
		layout();
	}

	public void handleClick(RingItem3d item) {
		if (_draging || onListItemClickFunction.Length == 0) {
			return;
		}
		if (onHandleObjct) {
			onHandleObjct.SendMessage(onListItemClickFunction, item);
		} else {
			SendMessageUpwards(onListItemClickFunction, item);
		}
	}

	public void OnTouchDown(Vector3 screenPos) {
		_pressPos = _lastPos = screenPos;
		_draging = false;
	}

	public void OnTouchDrag(Vector3 screenPos) {
		if (!_draging && (screenPos - _pressPos).magnitude < dragThreshold) {
			return;
		}
		_draging = true;
		_angle += (screenPos.x - _lastPos.x) * degreesPerPixel;
		_lastPos = screenPos;
		layout();
	}

	public void OnTouchUp(Vector3 screenPos) {
		OnTouchDrag(screenPos);
	}

	/// <summary>
	/// At angle 0 the first item is in front (nearest the camera); dragging right turns it right.
	/// </summary>
	void layout() {
		List<RingItem3d> items = new List<RingItem3d>();
		foreach (Transform child in transform) {
			RingItem3d item = child.GetComponent<RingItem3d>();
			if (item) {
				items.Add(item);
			}
		}
		for (int i = 0; i < items.Count; i++) {
			float a = (_angle + 360f * i / items.Count) * Mathf.PI / 180f;
			items[i].move(new Vector3(Mathf.Sin(a) * radius, 0, -Mathf.Cos(a) * radius));
		}
	}
}
