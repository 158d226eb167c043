/*
 * Additive float animation: the equation gets start and the span dest minus start, and its result
 * is added to the member's current value rather than written over it.
 */
using UnityEngine;

public class FloatPropertyFilterData : FloatPropertyData {

	public FloatPropertyFilterData(object element, string property, Equations.Function equation)
		: base(element, property, equation) {
	}
	
	public FloatPropertyFilterData(object element, string property, Equations.Function t, float start_, float dest_)
		: base(element, property, t, start_, dest_) {
	}
	
	public FloatPropertyFilterData(object element, Equations.Function equation)
		: base(element, equation) {
	}
	
	public override void onTransition(float currentTime, float timeLength) {
		float dis = _equation(currentTime, timeLength, start, dest - start);
		
		// Unboxing cast, so the reflected member must be a float; an int or double member throws.
		float tmp = (float)_property.GetValue(_element, null);
		tmp += dis;
		_property.SetValue(_element, tmp, null);
	}
}
