using UnityEngine;

/// <summary>
/// UIAnimation that also shows a press: the object shrinks to pressScale while a touch holds it
/// down and gets its scale back on release.
/// </summary>
public class TouchAnimation : UIAnimation {
	public float pressScale = 0.9f;

	private Vector3 _releasedScale;
	private bool _pressed = false;

	protected void onTouchDown(Touch touch) {
		if (_pressed) {
			return;
		}
		_pressed = true;
		_releasedScale = transform.localScale;
		transform.localScale = _releasedScale * pressScale;
	}

	protected void onTouchUp(Touch touch) {
		if (!_pressed) {
			return;
		}
		_pressed = false;
		transform.localScale = _releasedScale;
	}
}
