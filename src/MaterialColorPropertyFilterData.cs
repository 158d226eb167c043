/*
 * Adds the blended color to the material color each frame instead of replacing it; both the read
 * and the write go through the color wrapper, so the material color named at construction gathers
 * the offset tick by tick.
 */
using UnityEngine;

public class MaterialColorPropertyFilterData : MaterialColorPropertyData {
	
	public MaterialColorPropertyFilterData(Material element, string property, Equations.Function equation)
		: base(element, property, equation) {
	}
	
	public MaterialColorPropertyFilterData(Material element, string property, Equations.Function equation, Color start_, Color dest_)
		: base(element, property, equation, start_, dest_) {
	}
	
	public override void onTransition(float currentTime, float timeLength) {
		float currentF = _equation(currentTime, timeLength, 0.0f, 1.0f);
		Color v = Color.Lerp (start, dest, currentF);
		
		Color tmp = (Color)_property.GetValue(_element, null);
		tmp += v;
		_property.SetValue(_element, tmp, null);
	}
}
