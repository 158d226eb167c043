/*
 * Enables or disables a button by switching its collider and renderer together, and shows a child
 * named "Disable" only while the button is disabled.
 */
using UnityEngine;

public class Button3dEnable : MonoBehaviour {
	public bool _buttonStateEnable=true;
	/// <summary>
	/// Pushes the inspector value through the setter so the initial state is applied.
	/// </summary>
	void Start()
	{
		buttonStateEnable = _buttonStateEnable;

	}
    public bool buttonStateEnable {
        get {
            return _buttonStateEnable;
        }set {
            _buttonStateEnable = value;
		if (_buttonStateEnable) {
			GetComponent<Collider>().enabled = true;
			GetComponent<Renderer>().enabled = true;
			
			Transform nDisableTransform=transform.Find("Disable");
			if(nDisableTransform)
				nDisableTransform.GetComponent<Renderer>().enabled =false;
		} else {
			GetComponent<Collider>().enabled = false;
			GetComponent<Renderer>().enabled = false;
			Transform nDisableTransform=transform.Find("Disable");
			if(nDisableTransform)
				nDisableTransform.GetComponent<Renderer>().enabled =true;
		}
	}
	}


}
