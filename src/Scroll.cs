using UnityEngine;

/// <summary>
/// Drag-scroll base of List3d: a mouse drag along y (_XorY, a vertical list) or x changes
/// scrollValue by the dragged share of the screen, and draging marks a drag so the click that
/// ends it can be ignored.
/// </summary>
public class Scroll : MonoBehaviour {
	public bool _XorY = true;
	/// <summary>
	/// Scroll change for a drag across the whole screen.
	/// </summary>
	public float dragSpeed = 1;
	/// <summary>
	/// Pixels the mouse must move from the press before it counts as a drag.
	/// </summary>
	public float dragThreshold = 5;

	protected float _sliderValue = 0;
	protected bool draging = false;

	private Vector3 _pressPos;
	private Vector3 _lastPos;

	/// <summary>
	/// 0 shows the start, 1 the end; clamped to that range.
	/// </summary>
	public virtual float scrollValue {
		get { return _sliderValue; }
		set { _sliderValue = value < 0 ? 0 : (value > 1 ? 1 : value); }
	}

	public void OnMouseDown() {
		_pressPos = _lastPos = Input.mousePosition;
		draging = false;
	}

	/// <summary>
	/// Dragging up (or left) moves the rows with the pointer, towards the end of the list.
	/// </summary>
	public void OnMouseDrag() {
		Vector3 pos = Input.mousePosition;
		if (!draging && (pos - _pressPos).magnitude < dragThreshold) {
			return;
		}
		draging = true;
		Vector3 delta = pos - _lastPos;
		_lastPos = pos;
		if (_XorY) {
			scrollValue += delta.y / Screen.height * dragSpeed;
		} else {
			scrollValue -= delta.x / Screen.width * dragSpeed;
		}
	}
}
