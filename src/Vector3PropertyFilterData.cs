/*
 * Adds a Vector3 blend to the member each frame: the equation gives a fraction, Vector3.Lerp mixes
 * start and dest, and the sum is written back, so the shift repeats every tick instead of landing
 * on dest.
 */
using UnityEngine;

public class Vector3PropertyFilterData : Vector3PropertyData {
	
	public Vector3PropertyFilterData(object element, string property, Equations.Function equation)
		: base(element, property, equation) {
	}
	
	public Vector3PropertyFilterData(object element, string property, Equations.Function t, Vector3 start_, Vector3 dest_)
		: base(element, property, t, start_, dest_) {
	}
	
	public Vector3PropertyFilterData(object element, Equations.Function equation)
		: base(element, equation) {
	}
	
	public override void onTransition(float currentTime, float timeLength) {
		float currentF = _equation(currentTime, timeLength, 0.0f, 1.0f);
		Vector3 v = Vector3.Lerp (start, dest, currentF);
		
		Vector3 tmp = (Vector3)_property.GetValue(_element, null);
		tmp += v;
		_property.SetValue(_element, tmp, null);
	}
}
