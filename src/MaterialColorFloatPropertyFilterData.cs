/*
 * Additive material channel animation: each frame the equation's result from start and the span
 * dest minus start is added to the channel through the wrapper, so the channel keeps moving by
 * that amount while the tween plays.
 */
using UnityEngine;

public class MaterialColorFloatPropertyFilterData : MaterialColorFloatPropertyData {

	public MaterialColorFloatPropertyFilterData(Material element, string matProperty, string colorProperty, Equations.Function equation)
		: base(element, matProperty, colorProperty, equation) {
	}
	
	public MaterialColorFloatPropertyFilterData(Material element, string matProperty, string colorProperty, Equations.Function equation, float start_, float dest_)
		: base(element, matProperty, colorProperty, equation, start_, dest_) {
	}
	
	public override void onTransition(float currentTime, float timeLength) {
		float dis = _equation(currentTime, timeLength, start, dest - start);
		
		float tmp = (float)_property.GetValue(_element, null);
		tmp += dis;
		_property.SetValue(_element, tmp, null);
	}
}
