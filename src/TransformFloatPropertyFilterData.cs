/*
 * Additive axis animation on a Transform: each frame the equation's result from start and the span
 * dest minus start is added to the chosen axis through the wrapper, so the axis moves by that
 * amount on every tick.
 */
using UnityEngine;

public class TransformFloatPropertyFilterData : TransformFloatPropertyData {
	
	public TransformFloatPropertyFilterData(Transform element, string floatProperty, Equations.Function equation)
		: base(element, floatProperty, equation) {
	}
	
	public TransformFloatPropertyFilterData(Transform element, string floatProperty, Equations.Function equation, float start_, float dest_)
		: base(element, floatProperty, equation, start_, dest_) {
	}
	
	public override void onTransition(float currentTime, float timeLength) {
		float dis = _equation(currentTime, timeLength, start, dest - start);
		
		float tmp = (float)_property.GetValue(_element, null);
		tmp += dis;
		_property.SetValue(_element, tmp, null);
	}
}
