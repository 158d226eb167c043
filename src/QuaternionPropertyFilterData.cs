/*
 * Applies a rotation on top of the member's current rotation each frame: the equation gives a
 * fraction, Quaternion.Lerp blends start and dest, and the blend is multiplied onto the present
 * value.
 */
using UnityEngine;

public class QuaternionPropertyFilterData : QuaternionPropertyData {
	
	public QuaternionPropertyFilterData(object element, string property, Equations.Function equation)
		: base(element, property, equation) {
	}
	
	public QuaternionPropertyFilterData(object element, string property, Equations.Function t, Quaternion start_, Quaternion dest_)
		: base(element, property, t, start_, dest_) {
	}
	
	public QuaternionPropertyFilterData(object element, Equations.Function equation)
		: base(element, equation) {
	}
	
	public override void onTransition(float currentTime, float timeLength) {
		float currentF = _equation(currentTime, timeLength, 0.0f, 1.0f);
		Quaternion v = Quaternion.Lerp (start, dest, currentF);
		
		Quaternion tmp = (Quaternion)_property.GetValue(_element, null);
		// The product runs again every frame, so rotations compound: only an identity blend leaves
		// the member unchanged.
		tmp *= v;
		_property.SetValue(_element, tmp, null);
	}
}
