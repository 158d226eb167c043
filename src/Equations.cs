/*
 * Easing curves that share one signature. t is elapsed time, d is duration, b is the start value
 * and c is the total change, so for curves such as linear and the quad family, t of 0 gives b and
 * t of d gives b plus c. getEquation maps each Enum member to its method. The outIn variants
 * stitch together halves of other curves, and inBounce and inOutBounce are built from outBounce.
 */
using System;
using UnityEngine;

/*  }
 *  Easing Equations and usage:
 *    t        = Current Time
 *    b        = Beginning Position Value
 *    c        = Delta change in Value
 *    d        = Duration of Animation
 *  }
 *  
 */

public class Equations
{
	
	public enum Enum : int
	{
		linear,
		
		sin,
		sinOnePi,
		cos,
		cosOnePi,
		
		inQuad,
		outQuad,
		inOutQuad,
		outInQuad,
		
		inCubic,
		outCubic,
		inOutCubic,
		outInCubic,
		
		inQuart,
		outQuart,
		inOutQuart,
		outInQuart,
		
		inQuint,
		outQuint,
		inOutQuint,
		outInQuint,
		
		inSine,
		outSine,
		inOutSine,
		outInSine,
		
		inExpo,
		outExpo,
		inOutExpo,
		outInExpo,
		
		inCirc,
		outCirc,
		inOutCirc,
		outInCirc,
		
		inBounce,
		outBounce,
		inOutBounce,
		outInBounce,
		
		inElastic,
		outElastic,
		inOutElastic,
		outInElastic,
		
		inBack,
		outBack,
		inOutBack,
		outInBack,
		
		MaxCount		// the max enum count
	}
	
	/// <summary>
	/// The parameter order is time, duration, start, change, with duration second. Callers in
	/// IPropertyData pass dest minus start as the change.
	/// </summary>
	public delegate float Function(float currentTime, float timeLength, float start, float offset);
	
	static public Function getEquation(Enum e)
	{
		switch (e)
		{
			case Enum.linear:				return linear;			
			case Enum.sin:					return sin;	
			case Enum.sinOnePi:				return sinOnePi;
			case Enum.cos:					return cos;
			case Enum.cosOnePi:				return cosOnePi;
				
			case Enum.inQuad:				return inQuad;		
			case Enum.outQuad:				return outQuad;		
			case Enum.inOutQuad:			return inOutQuad;	
			case Enum.outInQuad:			return outInQuad;
				
			case Enum.inCubic:				return inCubic;		
			case Enum.outCubic:				return outCubic;	
			case Enum.inOutCubic:			return inOutCubic;	
			case Enum.outInCubic:			return outInCubic;
				
			case Enum.inQuart:				return inQuart;		
			case Enum.outQuart:				return outQuart;	
			case Enum.inOutQuart:			return inOutQuart;	
			case Enum.outInQuart:			return outInQuart;
				
			case Enum.inQuint:				return inQuint;		
			case Enum.outQuint:				return outQuint;	
			case Enum.inOutQuint:			return inOutQuint;	
			case Enum.outInQuint:			return outInQuint;

			case Enum.inSine:				return inSine;		
			case Enum.outSine:				return outSine;		
			case Enum.inOutSine:			return inOutSine;	
			case Enum.outInSine:			return outInSine;

			case Enum.inExpo:				return inExpo;		
			case Enum.outExpo:				return outExpo;		
			case Enum.inOutExpo:			return inOutExpo;	
			case Enum.outInExpo:			return outInExpo;

			case Enum.inCirc:				return inCirc;		
			case Enum.outCirc:				return outCirc;		
			case Enum.inOutCirc:			return inOutCirc;	
			case Enum.outInCirc:			return outInCirc;

			case Enum.inBounce:				return inBounce;	
			case Enum.outBounce:			return outBounce;	
			case Enum.inOutBounce:			return inOutBounce;	
			case Enum.outInBounce:			return outInBounce;

			case Enum.inElastic:			return inElastic;	
			case Enum.outElastic:			return outElastic;	
			case Enum.inOutElastic:			return inOutElastic;
			case Enum.outInElastic:			return outInElastic;
			
			case Enum.inBack:				return inBack;		
			case Enum.outBack:				return outBack;		
			case Enum.inOutBack:			return inOutBack;	
			case Enum.outInBack:			return outInBack;			
			
			// Reached for MaxCount, or for any integer cast to Enum that is outside the listed
			// members.
			default:
				throw new Exception();
		}
	}
	
    public static float linear(float t, float d, float b, float c) 
    {
		// A d of zero divides by zero, which in float arithmetic gives infinity or NaN instead of
		// throwing.
		return c*t/d + b;
	}

    public static float sin(float t, float d, float b, float c) 
    {
		return Mathf.Sin(t / d * Mathf.PI * 2) * c + b;
	}
	
    public static float cos(float t, float d, float b, float c) 
    {
		// Starts and ends at b plus c, because the cosine of 0 and of 2π is 1.
		return Mathf.Cos(t / d * Mathf.PI * 2) * c + b;
	}

    public static float sinOnePi(float t, float d, float b, float c) 
	{
		// Covers half a sine period over d. It returns b at t of 0 and at t of d, and peaks at b
		// plus c when t is d/2.
		return Mathf.Sin((t / d) * Mathf.PI) * c + b;
	}
	
    public static float cosOnePi(float t, float d, float b, float c) 
    {
		return Mathf.Cos((t / d) * Mathf.PI) * c + b;
	}
	
    public static float inQuad(float t, float d, float b, float c) 
    {
		// t/=d normalizes time to 0..1 before squaring. t 0.5, d 1, b 0, c 10 gives 2.5.
		return c*(t/=d)*t + b;
	}
	
    public static float outQuad(float t, float d, float b, float c) 
    {
		return -c *(t/=d) * (t-2) + b;
	}
	
    public static float inOutQuad(float t, float d, float b, float c) 
    {
		// Dividing by d/2 maps t to 0..2. Below 1 is the accelerating half; otherwise --t moves t
		// back to 0..1 for the decelerating half. For t 0.75 and d 1, t becomes 1.5 and then 0.5,
		// and -c/2 times (0.5 times -1.5 minus 1) gives 0.875c.
		if ((t/=d/2) < 1) 
			return c/2*t*t + b;		
		return -c/2 * ((--t)*(t-2) - 1) + b;
	}
	
    public static float outInQuad(float t, float d, float b, float c) 
    {
		// The first half runs outQuad at double speed over half the change, and the second half
		// runs inQuad from the midpoint b plus c/2. With t 0.25, d 1, b 0 and c 10, this gives
		// outQuad(0.5, 1, 0, 5) = 3.75.
		if (t < d/2) 
			return outQuad (t*2, d, b, c/2);
		return inQuad((t*2)-d, d, b+c/2, c/2);
	}
	
    public static float inCubic(float t, float d, float b, float c) 
    {
		return c*(t/=d)*t*t + b;
	}
	
    public static float outCubic(float t, float d, float b, float c) 
    {
		// t/d-1 shifts time to -1..0, so the cube plus 1 rises from 0 to 1.
		return c*((t=t/d-1)*t*t + 1) + b;
	}
	
    public static float inOutCubic(float t, float d, float b, float c) 
    {
		if ((t/=d/2) < 1) 
			return c/2*t*t*t + b;
		return c/2*((t-=2) * t*t + 2) + b;
	}
	
    public static float outInCubic(float t, float d, float b, float c) 
    {
		if (t < d/2) 
			return outCubic (t*2, d, b, c/2);
		return inCubic((t*2)-d, d, b+c/2, c/2);
	}
	
    public static float inQuart(float t, float d, float b, float c) 
    {
		return c*(t/=d)*t*t*t + b;
	}
	
    public static float outQuart(float t, float d, float b, float c) 
    {
		return -c * ((t=t/d-1)*t*t*t - 1) + b;
	}
	
    public static float inOutQuart(float t, float d, float b, float c)     
    {
		if ((t/=d/2) < 1) 
			return c/2*t*t*t*t + b;
		return -c/2 * ((t-=2)*t*t*t - 2) + b;
	}
	
    public static float outInQuart(float t, float d, float b, float c) 
    {
		if (t < d/2) 
			return outQuart(t*2, d, b, c/2);
		return inQuart((t*2)-d, d, b+c/2, c/2);
	}
	
    public static float inQuint(float t, float d, float b, float c) 
    {
		return c*(t/=d)*t*t*t*t + b;
	}
	
    public static float outQuint(float t, float d, float b, float c) 
    {
		return c*((t=t/d-1)*t*t*t*t + 1) + b;
	}
	
    public static float inOutQuint(float t, float d, float b, float c) 
    {
		if ((t/=d/2) < 1) 
			return c/2*t*t*t*t*t + b;
		return c/2*((t-=2)*t*t*t*t + 2) + b;
	}
	
    public static float outInQuint(float t, float d, float b, float c) 
    {
		if (t < d/2) 
			return outQuint (t*2, d, b, c/2);
		return inQuint((t*2)-d, d, b+c/2, c/2);
	}
	
    public static float inSine(float t, float d, float b, float c) 
    {
		return -c * Mathf.Cos(t/d * (Mathf.PI/2)) + c + b;
	}
	
    public static float outSine(float t, float d, float b, float c) 
    {
		return c * Mathf.Sin(t/d * (Mathf.PI/2)) + b;
	}
	
    public static float inOutSine(float t, float d, float b, float c) 
    {
		return -c/2 * (Mathf.Cos(Mathf.PI*t/d) - 1) + b;
	}
	
    public static float outInSine(float t, float d, float b, float c) 
    {
		if (t < d/2) 
			return outSine(t*2, d, b, c/2);
		return inSine((t*2)-d, d, b+c/2, c/2);
	}
	
    public static float inExpo(float t, float d, float b, float c) 
    {
		// The exact zero check returns b. The formula alone would give about b minus 0.00002c
		// there, because 2 to the -10 is slightly under 0.001. At t equal to d the formula gives b
		// plus 0.999c.
		if (t==0) 
			return b;
		return c * Mathf.Pow(2, 10 * (t/d - 1)) + b - c * 0.001f;
	}
	
    public static float outExpo(float t, float d, float b, float c) 
    {
		// Only an exactly equal t returns b plus c. Elsewhere the curve is scaled by 1.001.
		if (t==d) 
            return b+c;
		return c * 1.001f * (-Mathf.Pow(2, -10 * t/d) + 1) + b;
	}
	
    public static float inOutExpo(float t, float d, float b, float c) 
    {
		if (t==0) 
			return b;
		if (t==d) 
			return b+c;
		if ((t/=d/2) < 1) 
			return c/2 * Mathf.Pow(2, 10 * (t - 1)) + b - c * 0.0005f;
		return c/2 * 1.0005f * (-Mathf.Pow( 2, -10 * (t - 1))+ 2) + b;
	}
	
    public static float outInExpo(float t, float d, float b, float c) 
    {
		if (t < d/2) 
			return outExpo(t*2, d, b, c/2);
		return inExpo((t*2)-d, d, b+c/2, c/2);
	}
	
    public static float inCirc(float t, float d, float b, float c) 
    {
		// Mathf.Sqrt of a negative number gives NaN, so t outside -d..d yields NaN.
		return -c * (Mathf.Sqrt(1 - (t/=d)*t) - 1) + b;
	}
	
    public static float outCirc(float t, float d, float b, float c) 
    {
		return c * Mathf.Sqrt(1 - (t=t/d-1)*t) + b;
	}
	
    public static float inOutCirc(float t, float d, float b, float c) 
    {
		if ((t/=d/2) < 1) 
			return -c/2 * (Mathf.Sqrt(1 - t*t) - 1) + b;
		return c/2 * (Mathf.Sqrt(1 - (t-=2)*t) + 1) + b;
	}
	
    public static float outInCirc(float t, float d, float b, float c) 
    {
		if (t < d/2) 
			return outCirc(t*2, d, b, c/2);
		return inCirc((t*2)-d, d, b+c/2, c/2);
	}
	
    public static float inBounce(float t, float d, float b, float c) 
    {
		// Mirrors outBounce in both time and value: it evaluates outBounce at d minus t and
		// subtracts the result from c.
		return c - outBounce(d-t, d, 0, c) + b;
	}
	
    public static float outBounce(float t, float d, float b, float c) 
    {
		// Four parabolic segments split at 1/2.75, 2/2.75 and 2.5/2.75 of the duration. 7.5625 is
		// 2.75 squared, so the first segment reaches exactly 1 at its boundary. The last segment
		// has its vertex at 0.984375 and climbs back to 1 at t equal to d, since 7.5625 times
		// (0.125/2.75) squared is 0.015625.
		if ((t/=d) < (1/2.75f)) 
			return c*(7.5625f*t*t) + b;
		else if (t < (2/2.75f)) 
			return c*(7.5625f*(t-=(1.5f/2.75f))*t + 0.75f) + b;
		else if (t < (2.5f/2.75f)) 
			return c*(7.5625f*(t-=(2.25f/2.75f))*t + 0.9375f) + b;
		else 
			return c*(7.5625f*(t-=(2.625f/2.75f))*t + 0.984375f) + b;
	}
	
    public static float inOutBounce(float t, float d, float b, float c) 
    {
		// Each half passes the full change c and halves the result, rather than passing c/2 as the
		// outIn variants do.
		if (t < d/2) 
			return inBounce(t*2, d, 0, c) * 0.5f + b;
		else 
			return outBounce(t*2-d, d, 0, c) * 0.5f + c*0.5f + b;
	}

    public static float outInBounce(float t, float d, float b, float c) 
    {
		if (t < d/2) 
			return outBounce(t*2, d, b, c/2);
		return inBounce((t*2)-d, d, b+c/2, c/2);
	}
	
    public static float inElastic(float t, float d, float b, float c) 
    {
		if (t==0) 
			return b;
		if ((t/=d)==1) 
			return b+c;
		// The oscillation period p is 0.3 of the duration.
		float p=d*.3f;
		float a=0;
		float s=0;
		// a starts at 0, so this branch runs whenever c is nonzero. It sets the amplitude to c and
		// the phase s to a quarter period. The Asin branch is reached only when c is zero.
		if (a < Mathf.Abs(c)) 
		{
			a=c;
			s=p/4;
		}
		else
			s = p/(2f*Mathf.PI) * Mathf.Asin(c/a);

		return -(a*Mathf.Pow(2,10*(t-=1)) * Mathf.Sin((t*d-s)*(2*Mathf.PI)/p )) + b;
	}

    public static float outElastic(float t, float d, float b, float c) 
    {
		if (t==0) 
			return b;
		if ((t/=d)==1) 
			return b+c;
		float p=d*.3f;
		float a=0;
		float s=0;
		if (a < Mathf.Abs(c)) 
		{
			a=c;
			s=p/4;
		}
		else
			s = p/(2*Mathf.PI) * Mathf.Asin (c/a);
		
		return a*Mathf.Pow(2,-10*t) * Mathf.Sin( (t*d-s)*(2*Mathf.PI)/p ) + c + b;
	}

    public static float inOutElastic(float t, float d, float b, float c) 
    {
		if (t==0) 
			return b;
		// t is mapped to 0..2, and an exact 2 returns the end value. The period here is 0.45 of
		// the duration.
		if ((t=t/(d/2))==2) 
			return b+c;
		float p	= d*(.3f*1.5f);
		float a=0;
		float s=0;
		if (a < Mathf.Abs(c)) 
		{
			a=c;
			s=p/4;
		}
		else
			s = p/(2*Mathf.PI) * Mathf.Asin (c/a);

		if (t < 1)
			return -.5f*(a*Mathf.Pow(2,10*(t-=1)) * Mathf.Sin( (t*d-s)*(2*Mathf.PI)/p )) + b;
		return a*Mathf.Pow(2,-10*(t-=1)) * Mathf.Sin( (t*d-s)*(2*Mathf.PI)/p )*.5f + c + b;
	}

    public static float outInElastic(float t, float d, float b, float c) 
    {
		if (t < d/2) 
			return outElastic(t*2, d, b, c/2);
		return inElastic((t*2)-d, d, b+c/2, c/2);
	}

    public static float inBack(float t, float d, float b, float c) 
    {
		// 1.70158 sets the overshoot. For t/d of 0.5 the factor is 0.25 times (2.70158 times 0.5
		// minus 1.70158), about -0.088c, so the value dips below b before rising.
		return c*(t/=d)*t*((1.70158f+1)*t - 1.70158f) + b;
	}

    public static float outBack(float t, float d, float b, float c) 
    {
		return c*((t=t/d-1)*t*((1.70158f+1)*t + 1.70158f) + 1) + b;
	}

    public static float inOutBack(float t, float d, float b, float c) 
    {
		// s is multiplied by 1.525 inside whichever branch runs, so each call applies the larger
		// overshoot exactly once.
		float s = 1.70158f;
		if ((t/=d/2) < 1) 
			return c/2*(t*t*(((s*=(1.525f))+1)*t - s)) + b;
		return c/2*((t-=2)*t*(((s*=(1.525f))+1)*t + s) + 2) + b;
	}
	
    public static float outInBack(float t, float d, float b, float c) 
    {
		if (t < d/2) 
			return outBack(t*2, d, b, c/2);
		return inBack((t*2)-d, d, b+c/2, c/2);
	}
}
