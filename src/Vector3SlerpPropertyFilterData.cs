/*
 * Adds a spherically blended Vector3 to the member each frame: Vector3.Slerp turns the direction
 * from start toward dest and blends their lengths, and the result is added to the current value on
 * every tick.
 */
using UnityEngine;

public class Vector3SlerpPropertyFilterData : Vector3SlerpPropertyData {

	public Vector3SlerpPropertyFilterData(object element, string property, Equations.Function equation)
		: base(element, property, equation) {
	}

	public Vector3SlerpPropertyFilterData(object element, string property, Equations.Function t, Vector3 start_, Vector3 dest_)
		: base(element, property, t, start_, dest_) {
	}

	public Vector3SlerpPropertyFilterData(object element, Equations.Function equation)
		: base(element, equation) {
	}

	public override void onTransition(float currentTime, float timeLength) {
		float currentF = _equation(currentTime, timeLength, 0.0f, 1.0f);
		Vector3 v = Vector3.Slerp (start, dest, currentF);
		
		Vector3 tmp = (Vector3)_property.GetValue(_element, null);
		tmp += v;
		_property.SetValue(_element, tmp, null);
	}
}
