/*
 * Adds the blended color on top of the member's current color each frame instead of replacing it,
 * so the member shifts by that blend every tick and stacks with any other writer.
 */
using UnityEngine;

public class ColorPropertyFilterData : ColorPropertyData {

	public ColorPropertyFilterData(object element, string property, Equations.Function equation)
		: base(element, property, equation) {
	}

	public ColorPropertyFilterData(object element, string property, Equations.Function t, Color start_, Color dest_)
		: base(element, property, t, start_, dest_) {
	}

	public ColorPropertyFilterData(object element, Equations.Function equation)
		: base(element, equation) {
	}

	public override void onTransition(float currentTime, float timeLength) {
		float currentF = _equation(currentTime, timeLength, 0.0f, 1.0f);
		Color v = Color.Lerp (start, dest, currentF);

		// This is an unboxing cast, so it throws if the member is not a Color.
		Color tmp = (Color)_property.GetValue(_element, null);
		tmp += v;
		_property.SetValue(_element, tmp, null);
	}
}
