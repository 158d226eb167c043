using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Turns touches, or the left mouse button when there are none, into onTouch* messages (with the
/// Touch) to the object whose collider is under the finger. ray holds the world ray of the touch
/// being dispatched, for receivers that raycast it themselves.
/// </summary>
public class TouchInput : MonoBehaviour {
	public float distance = float.MaxValue;
	public int layerMask = -1;

	public static Ray ray { get; private set; }

	/// <summary>
	/// What one finger pressed and which collider it is over now.
	/// </summary>
	class Finger {
		public Transform pressed;
		public Collider hovered;
	}

	private Dictionary<int, Finger> _fingers = new Dictionary<int, Finger>();
	private Vector2 _lastMousePos;

	void Update() {
		if (!Camera.main) { return; }
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				dispatch(Input.GetTouch(i));
			}
			return;
		}

		// A press and a release seen in the same frame are both dispatched.
		Vector2 pos = Input.mousePosition;
		Vector2 delta = pos - _lastMousePos;
		_lastMousePos = pos;
		bool down = Input.GetMouseButtonDown(0);
		bool up = Input.GetMouseButtonUp(0);
		if (down) {
			dispatch(new Touch(pos, Vector2.zero, TouchPhase.Began));
		} else if (!up && Input.GetMouseButton(0)) {
			bool moved = delta.x != 0 || delta.y != 0;
			dispatch(new Touch(pos, delta, moved ? TouchPhase.Moved : TouchPhase.Stationary));
		}
		if (up) {
			dispatch(new Touch(pos, delta, TouchPhase.Ended));
		}
	}

	/// <summary>
	/// Down goes to the hit object, which keeps every later message of this finger: move each
	/// frame the finger is held, exit/enter when the collider under it changes, then up, and
	/// upAsButton if the release is still over the pressed object.
	/// </summary>
	void dispatch(Touch touch) {
		ray = Camera.main.ScreenPointToRay(touch.position);
		Collider hit = raycast();
		Finger f;
		_fingers.TryGetValue(touch.fingerId, out f);

		switch (touch.phase) {
		case TouchPhase.Began:
			f = new Finger();
			f.hovered = hit;
			f.pressed = hit ? hit.transform : null;
			_fingers[touch.fingerId] = f;
			send(f.pressed, "onTouchDown", touch);
			break;
		case TouchPhase.Moved:
		case TouchPhase.Stationary:
			if (f == null) { break; }
			send(f.pressed, "onTouchMove", touch);
			if (hit != f.hovered) {
				send(f.hovered, "onTouchExit", touch);
				f.hovered = hit;
				send(f.hovered, "onTouchEnter", touch);
			}
			break;
		case TouchPhase.Ended:
		case TouchPhase.Canceled:
			if (f == null) { break; }
			_fingers.Remove(touch.fingerId);
			send(f.pressed, "onTouchUp", touch);
			// Tested after onTouchUp, so a press effect undone there does not change the hit.
			if (touch.phase == TouchPhase.Ended && f.pressed) {
				hit = raycast();
				if (hit && hit.transform == f.pressed) {
					send(f.pressed, "onTouchUpAsButton", touch);
				}
			}
			break;
		}
	}

	Collider raycast() {
		RaycastHit hit;
		return Physics.Raycast(ray, out hit, distance, layerMask) ? hit.collider : null;
	}

	static void send(Component c, string message, Touch touch) {
		if (c) {
			c.SendMessage(message, touch, SendMessageOptions.DontRequireReceiver);
		}
	}
}
