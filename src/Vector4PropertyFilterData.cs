/*
 * Adds a Vector4 blend to the member each frame: the equation gives a fraction, Vector4.Lerp mixes
 * start and dest, and the result is added to the member, so the total change grows with the number
 * of ticks.
 */
using UnityEngine;

public class Vector4PropertyFilterData : Vector4PropertyData {
	
	public Vector4PropertyFilterData(object element, string property, Equations.Function equation)
		: base(element, property, equation) {
	}
	
	public Vector4PropertyFilterData(object element, string property, Equations.Function t, Vector4 start_, Vector4 dest_)
		: base(element, property, t, start_, dest_) {
	}
	
	public Vector4PropertyFilterData(object element, Equations.Function equation)
		: base(element, equation) {
	}
	
	public override void onTransition(float currentTime, float timeLength) {
		float currentF = _equation(currentTime, timeLength, 0.0f, 1.0f);
		Vector4 v = Vector4.Lerp (start, dest, currentF);
		
		Vector4 tmp = (Vector4)_property.GetValue(_element, null);
		tmp += v;
		_property.SetValue(_element, tmp, null);
	}
}
