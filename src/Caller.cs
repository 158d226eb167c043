/*
 * Runs a callback at fixed intervals on top of the Tween base, which gets a null target and the
 * total duration. Every constructor ends in init, which stores the repeat rate and installs update
 * or updateWithTimeTransform as the per-step handler. That handler compares a clock with
 * _callerTime, calls onCall when the clock has reached it, and then moves _callerTime on by one
 * interval. In time-transform mode the clock is transformTime, which init passes to the base to()
 * method, so the eased value rather than raw time decides when calls fire.
 */
using UnityEngine;

public class Caller : Tween
{
	
	[System.Serializable]
	public class Info : Tween.Info
	{
		public bool	isTimeTransform = false;
		public float	repeatRate		= 1.0f;// next call repeat rate,unit is second
	}
	
	[System.Serializable]
	public class Info1
	{
		public float	delay;
		public int		count;
		public bool		isTimeTransform;
		public Equations.Enum	transition;
		public float	repeatRate		= 1.0f;// next call repeat rate,unit is second
	}
	
	private float	_repeatRate;

	/// <summary>
	/// Clock value at which the next onCall is due. It starts at 0, so the first check fires at
	/// once.
	/// </summary>
	private float	_callerTime;

	public Function	onCall;

	// This constructor jump to destination on complete call function.
	public Caller(float delay_, Function call)
		:base(null, 0, delay_, Equations.linear)
	{
		init(0,0,false);
		onComplete	= call;
	}
	
	public Caller(float time, float delay_, float repeatRate_, Function call)
		:base(null, time, delay_, Equations.linear)
	{
		init(time, repeatRate_, false);
		onCall = call;
	}
	
	/// <summary>
	/// Duration is count times rate. With count 4 and rate 0.5 the tween runs 2 seconds, and calls
	/// are due at 0, 0.5, 1.0 and 1.5.
	/// </summary>
	public Caller(float delay_, int count_, float repeatRate_, Function call)
		:base(null, count_ * repeatRate_, delay_, Equations.linear)
	{
		init(count_ * repeatRate_, repeatRate_, false);
		onCall = call;
	}
	
	public Caller(float time, float delay_, float repeatRate_, bool isTimeTransform_, Function call)
		:base(null, time, delay_, Equations.linear)
	{
		init(time, repeatRate_, isTimeTransform_);
		onCall = call;
	}
	
	public Caller(float delay_, int count_, float repeatRate_, bool isTimeTransform_, Function call)
		:base(null, count_ * repeatRate_, delay_, Equations.linear)
	{
		init(count_ * repeatRate_, repeatRate_, isTimeTransform_);
		onCall = call;
	}
	
	public Caller(Info info)
		:base(null, info)
	{
		init(info.time, info.repeatRate, info.isTimeTransform);
	}
	
	public Caller(Info1 info)
		:base(null, info.count * info.repeatRate, info.delay, Equations.getEquation(info.transition))
	{
		init(info.count * info.repeatRate, info.repeatRate, info.isTimeTransform);
	}
	
	public Tween setOnCall(Function call)
	{
		onCall = call;
		return this;
	}	

	private void update()
	{	
	    // At most one call happens per step. If a step jumps past several intervals, the missed
	    // calls are made up one per later step. With a rate of 0, _callerTime never advances, so
	    // onCall fires on every step.
	    if (_currentTime >= _callerTime)
		{
			_callerTime += _repeatRate;
			if (onCall != null)
			{
				onCall();
			}
		}		
	}

	private float	_transformTime = 0;// _currentTime use this when _isTimeTransform is true.

	public float transformTime
	{ 
		get
		{
			return _transformTime;
		}
		set
		{
			_transformTime = value;
		}
	}

	private void updateWithTimeTransform()
	{
		if (_transformTime >= _callerTime)
		{
			_callerTime	+= _repeatRate;
			onCall();
		}
	}

	private void init(float time, float repeatRate_, bool isTimeTransform_)
	{
		_element		= this;
		_repeatRate		= repeatRate_;
		if (isTimeTransform_)
		{
			onUpdate		= updateWithTimeTransform;
			to("transformTime", time);
		}
		else
		{
			onUpdate		= update;
		}
	}
}
