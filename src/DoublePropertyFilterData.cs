/*
 * Adds the equation's output to a double member each frame instead of setting it, so the member
 * moves by that amount on every tick.
 */
using UnityEngine;

public class DoublePropertyFilterData : DoublePropertyData {

	public DoublePropertyFilterData(object element, string property, Equations.Function equation)
		: base(element, property, equation) {
	}

	public DoublePropertyFilterData(object element, string property, Equations.Function t, float start_, float dest_)
		: base(element, property, t, start_, dest_) {
	}

	public DoublePropertyFilterData(object element, Equations.Function equation)
		: base(element, equation) {
	}

	public override void onTransition(float currentTime, float timeLength) {
		// Start and the span dest minus start are narrowed to float for the equation, so large or
		// very precise doubles lose digits here.
		double dis = _equation(currentTime, timeLength, (float)start, (float)(dest - start));
		
		// Unboxing cast: the member must be a double or this throws.
		double tmp = (double)_property.GetValue(_element, null);
		tmp += dis;
		_property.SetValue(_element, tmp, null);
	}
}
