/*
 * Like the Lerp rotation filter but blends with Quaternion.Slerp, which keeps an even angular rate
 * between start and dest; the blend is multiplied onto the member's current rotation on every
 * tick, so the turns accumulate.
 */
using UnityEngine;

public class QuaternionSlerpPropertyFilterData : QuaternionSlerpPropertyData {

	public QuaternionSlerpPropertyFilterData(object element, string property, Equations.Function equation)
		: base(element, property, equation) {
	}

	public QuaternionSlerpPropertyFilterData(object element, string property, Equations.Function t, Quaternion start_, Quaternion dest_)
		: base(element, property, t, start_, dest_) {
	}

	public QuaternionSlerpPropertyFilterData(object element, Equations.Function equation)
		: base(element, equation) {
	}

	public override void onTransition(float currentTime, float timeLength) {
		float currentF = _equation(currentTime, timeLength, 0.0f, 1.0f);
		Quaternion v = Quaternion.Slerp (start, dest, currentF);
		
		Quaternion tmp = (Quaternion)_property.GetValue(_element, null);
		tmp *= v;
		_property.SetValue(_element, tmp, null);
	}
}
