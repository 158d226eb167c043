using UnityEngine;

/// <summary>
/// One IMGUI text field drawn under this object's screen position. A tap, or UIManager on Enter,
/// gives it the focus; Enter sends onEnterKeyFunction to onHandleObjct, else up the parents.
/// </summary>
public class TextField : MonoBehaviour {
	public string editText = string.Empty;
	public string onEnterKeyFunction = string.Empty;
	public MonoBehaviour onHandleObjct;

	public Rect rect = new Rect(-0.1f, -0.02f, 0.2f, 0.04f);

	const int maxLength = 32;
	static int _fieldCount = 0;
	private string _controlName;
	private bool _focused;

	/// <summary>
	/// rect is in viewport fractions around the anchor; y is flipped because GUI coordinates grow
	/// downwards.
	/// </summary>
	protected Rect getRect()
	{
		Vector3 viewportPos = UIManager.singleton.UICamera.WorldToViewportPoint(transform.position);
		float width = Camera.main.pixelWidth;
		float height = Camera.main.pixelHeight;
		return new Rect((viewportPos.x + rect.x) * width,
		                (1 - viewportPos.y + rect.y) * height,
		                rect.width * width,
		                rect.height * height
		                );
	}

	void onTouchUpAsButton(Touch touch) {
		UIManager.singleton.focusField = this;
	}

	/// <summary>
	/// Takes the keyboard focus when it becomes UIManager's focusField and gives it up when the
	/// focusField is cleared.
	/// </summary>
	void OnGUI()
	{
		if (!enabled) {
			return;
		}
		if (_controlName == null) {
			_controlName = "TextField" + (++_fieldCount);
		}

		GUI.SetNextControlName(_controlName);
		editText = GUI.TextField(getRect(), editText, maxLength, UIManager.singleton.guiSkin.textField);

		TextField focus = UIManager.singleton.focusField;
		if (focus == this && !_focused) {
			GUI.FocusControl(_controlName);
		} else if (_focused && !focus) {
			GUI.FocusControl(string.Empty);
		}
		_focused = focus == this;
	}

	public virtual void onEnterKeyHandle()
	{
		if (onEnterKeyFunction.Length == 0) {
			return;
		}
		if (onHandleObjct) {
			onHandleObjct.SendMessage(onEnterKeyFunction, this);
		} else {
			SendMessageUpwards(onEnterKeyFunction, this);
		}
	}
}
