/*
 * Three animators drive a reflected property of an element from a start value to a destination
 * value. Two rotate a Quaternion, one by Lerp and one by Slerp, and the third moves a Rect. Each
 * onTransition writes the interpolated value back through the property. By reads the current value
 * as the start and builds a relative destination from it.
 */
using UnityEngine;

public class QuaternionPropertyData : TPropertyData<Quaternion, QuaternionPropertyData>
{
	public QuaternionPropertyData( object element, string property, Equations.Function equation ) : base( element, property, equation )
	{
	}

	public QuaternionPropertyData( object element, string property, Equations.Function t, Quaternion start_, Quaternion dest_ ) : base( element, property, t, start_, dest_ )
	{
	}

	public QuaternionPropertyData( object element, Equations.Function equation ) : base( element, equation )
	{
	}

    public override void onTransition(float currentTime, float timeLength)
    {
        // The equation is asked for a 0-to-1 fraction (begin 0, change 1) instead of a value,
        // because quaternions are blended as a whole, not per component. Quaternion.Lerp clamps
        // that fraction to 0..1.
        float f = _equation(currentTime, timeLength, 0.0f, 1.0f);
        Quaternion q = Quaternion.Lerp(start, dest, f);
        _property.SetValue(_element, q, null);
    }

    public QuaternionPropertyData By( Quaternion v )
	{
		// Reads the live rotation first; multiplication applies v after it, giving a relative target.
		start = (Quaternion)_property.GetValue(_element, null);
		dest = start * v;

		return this;
	}
}

public class QuaternionSlerpPropertyData : TPropertyData<Quaternion, QuaternionSlerpPropertyData>
{
	public QuaternionSlerpPropertyData( object element, string property, Equations.Function equation ) : base( element, property, equation )
	{
	}

	public QuaternionSlerpPropertyData( object element, string property, Equations.Function t, Quaternion start_, Quaternion dest_ ) : base( element, property, t, start_, dest_ )
	{
	}

	public QuaternionSlerpPropertyData( object element, Equations.Function equation ) : base( element, equation )
	{
	}

    public override void onTransition(float currentTime, float timeLength)
    {
        float f = _equation(currentTime, timeLength, 0.0f, 1.0f);
        // Slerp, unlike Lerp, turns at a steady angular rate along the arc. The fraction still
        // comes from the same 0-to-1 equation call.
        Quaternion q = Quaternion.Slerp(start, dest, f);
        _property.SetValue(_element, q, null);
    }

    public QuaternionSlerpPropertyData By( Quaternion v )
	{
		start = (Quaternion)_property.GetValue(_element, null);
		dest = start * v;

		return this;
	}
}

public class RectPropertyData : TPropertyData<Rect, RectPropertyData>
{
	public RectPropertyData( object element, string property, Equations.Function equation ) : base( element, property, equation )
	{
	}

	public RectPropertyData( object element, string property, Equations.Function t, Rect start_, Rect dest_ ) : base( element, property, t, start_, dest_ )
	{
	}

	public RectPropertyData( object element, Equations.Function equation ) : base( element, equation )
	{
	}

    public override void onTransition(float currentTime, float timeLength)
    {
        // Each Rect field is eased separately, with start as the begin value and dest minus start
        // as the change. For example, x going from 10 to 30 gives a change of 20, so a linear
        // equation at half time yields 20.
        float x = _equation(currentTime, timeLength, start.x, dest.x - start.x);
        float y = _equation(currentTime, timeLength, start.y, dest.y - start.y);
        float w = _equation(currentTime, timeLength, start.width, dest.width - start.width);
        float h = _equation(currentTime, timeLength, start.height, dest.height - start.height);
        _property.SetValue(_element, new Rect(x, y, w, h), null);
    }

    public RectPropertyData By(Rect v)
    {
        start = (Rect)_property.GetValue(_element, null);
        // Width and height are added as well, so v is a delta, not a target size.
        dest = new Rect(start.x + v.x, start.y + v.y, start.width + v.width, start.height + v.height);

        return this;
    }
}
