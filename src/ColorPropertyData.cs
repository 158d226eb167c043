/*
 * Animates a Color member of an object through reflection: each frame onTransition asks the
 * equation for a progress fraction and writes the blend of start and dest over the member's value.
 */
using UnityEngine;

public class ColorPropertyData : TPropertyData<Color, ColorPropertyData> {

	public ColorPropertyData(object element, string property, Equations.Function equation)
		: base(element, property, equation) {
	}

	public ColorPropertyData(object element, string property, Equations.Function t, Color start_, Color dest_)
		: base(element, property, t, start_, dest_) {
	}

	public ColorPropertyData(object element, Equations.Function equation)
		: base(element, equation) {
	}

	public override void onTransition(float currentTime, float timeLength) {
		float currentF = _equation(currentTime, timeLength, 0.0f, 1.0f);
		Color currentC = Color.Lerp (start, dest, currentF);
		_property.SetValue(_element, currentC, null);
	}

	/// <summary>
	/// Reads the member's present color as start and adds v, so the offset is relative to the value
	/// at call time; afterwards dir equals v.
	/// </summary>
	public ColorPropertyData By(Color v) {
		start = (Color)_property.GetValue(_element, null);
		dest = start + v;

		return this;
	}

	public Color dir { 
		get { 
			return dest - start;
		}
	}
}
