/*
 * Runs a second tween alongside this one: each animate step advances the base tween and then
 * tween2 by the same deltaTime.
 */
using UnityEngine;

public class DoubleTweens : Tween
{
	public Tween tween2;
	public DoubleTweens( object element, Tween.Info info ) : base( element, info )
	{
	}

	public DoubleTweens( Tween.Info1 info ) : base( info )
	{
	}

	public DoubleTweens( object element, float time, float delay_, Equations.Function transition_ ) : base( element, time, delay_, transition_ )
	{
	}

	public DoubleTweens( object element, Equations.Function transition_ ) : base( element, transition_ )
	{
	}

    public DoubleTweens(object element)
        : base(element)
	{
	}

    public override bool animate(float deltaTime)
    {
        bool res = base.animate(deltaTime);
        // Only the base tween's result is returned; tween2's return value is ignored.
        tween2.animate(deltaTime);
        return res;
    }
}
