/*
 * Adds a Vector2 blend to the member each frame: the equation gives a fraction, Vector2.Lerp mixes
 * start and dest, and the result is added to the current value, so with start (0,0) and dest (2,0)
 * a fraction of 0.5 adds (1,0) that tick.
 */
using UnityEngine;

public class Vector2PropertyFilterData : Vector2PropertyData {
	
	public Vector2PropertyFilterData(object element, string property, Equations.Function equation)
		: base(element, property, equation) {
	}
	
	public Vector2PropertyFilterData(object element, string property, Equations.Function t, Vector2 start_, Vector2 dest_)
		: base(element, property, t, start_, dest_) {
	}
	
	public Vector2PropertyFilterData(object element, Equations.Function equation)
		: base(element, equation) {
	}
	
	public override void onTransition(float currentTime, float timeLength) {
		float currentF = _equation(currentTime, timeLength, 0.0f, 1.0f);
		Vector2 currentV = Vector2.Lerp (start, dest, currentF);
		
		Vector2 tmp = (Vector2)_property.GetValue(_element, null);
		tmp += currentV;
		_property.SetValue(_element, tmp, null);
	}
}
