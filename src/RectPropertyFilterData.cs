using UnityEngine;

/// <summary>
/// Filter variant for Rect: each field gets its own eased value, which is added onto the current
/// rect.
/// </summary>
public class RectPropertyFilterData : RectPropertyData {
	
	public RectPropertyFilterData(object element, string property, Equations.Function equation)
		: base(element, property, equation) {
	}
	
	public RectPropertyFilterData(object element, string property, Equations.Function t, Rect start_, Rect dest_)
		: base(element, property, t, start_, dest_) {
	}
	
	public RectPropertyFilterData(object element, Equations.Function equation)
		: base(element, equation) {
	}
	
	public override void onTransition(float currentTime, float timeLength) {
		// As in the other filters, the change argument is dest minus start; with start x 2 and dest
		// x 4, a linear curve at half time adds 3 per frame.
		float x = _equation(currentTime, timeLength, start.x, dest.x - start.x);
		float y = _equation(currentTime, timeLength, start.y, dest.y - start.y);
		float width = _equation(currentTime, timeLength, start.width, dest.width - start.width);
		float height = _equation(currentTime, timeLength, start.height, dest.height - start.height);
		
		Rect tmp = (Rect)_property.GetValue(_element, null);
		// Set writes all four fields at once on the local copy; the Rect is a struct, so it must
		// be written back.
		tmp.Set(tmp.x + x, tmp.y + y, tmp.width + width, tmp.height + height);
		
		_property.SetValue(_element, tmp, null);
	}
}
