/*
 * Animates one property of an object through reflection. IPropertyData holds the target and an
 * easing function. TPropertyData looks the property up by name, stores start and dest, and offers
 * chained setters that return the concrete subclass through TDerive. Each subclass overrides
 * onTransition to evaluate the easing at a given time and write the result back. The float and
 * plain vector types ease each component, double eases through float, and the Slerp and Vector4
 * types ease a 0..1 fraction. The property must be resolved, and start and dest set, before
 * onTransition runs.
 */
using UnityEngine; 
using System.Reflection;

public class IPropertyData
{
	public object		_element;

	public Equations.Function _equation;
	
	public IPropertyData(object element, Equations.Function equation)
	{
		_element	= element;
	    _equation	= equation;
	}
	
	/// <summary>
	/// The base versions do nothing; the typed subclasses write the eased value.
	/// </summary>
	virtual public void onTransition(float currentTime, float timeLength)
	{}

	virtual public void	setStartValueToElement(){}

	virtual public void	setDestValueToElement(){}
}

public class TPropertyData<T, TDerive> : IPropertyData where TDerive : class
{
	public PropertyInfo	_property;

	public T			start;
	public T			dest;

	/// <summary>
	/// Writes start to the property immediately, so the element jumps to its start value as soon as
	/// the data is built.
	/// </summary>
	public TPropertyData(object element, string property, Equations.Function equation, T start_, T dest_)
		:base(element, equation)
	{
		Property(property);
		start	= start_;
		dest	= dest_;
		_property.SetValue(_element, start, null);
	}
	
	public TPropertyData(object element, string property, Equations.Function equation)
		:base(element, equation)
	{
		Property(property);
	}

	/// <summary>
	/// Leaves _property null, so Property must be called before any method that reads or writes the
	/// element.
	/// </summary>
	public TPropertyData(object element, Equations.Function equation)
		:base(element, equation)
	{}
	
	public void Property(string property)
	{
		// Type.GetProperty returns null when no public or non-public instance property has that
		// name. Later reads or writes then throw NullReferenceException.
		_property		= _element.GetType().GetProperty(property, BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance);
	}
	
	public TDerive Start()
	{
		start			= (T)_property.GetValue(_element, null);
		// Each shown subclass passes itself as TDerive, so this cast returns the same object. That
		// lets chains keep subclass methods such as By.
		return this as TDerive;
	}
	
	public TDerive Dest()
	{
		dest			= (T)_property.GetValue(_element, null);
		return this as TDerive;
	}
	
	public TDerive Start(T v)
	{
		start			= v;
		return this as TDerive;
	}
	
	public TDerive Dest(T v)
	{
		dest			= v;
		return this as TDerive;
	}

	/// <summary>
	/// Animates from v back to the current value: the current value becomes dest, and v is written
	/// to the element at once.
	/// </summary>
	public TDerive From(T v)
	{		
		dest			= (T)_property.GetValue(_element, null);
		start			= v;
		_property.SetValue(_element, start, null);
		return this as TDerive;
	}
	
	/// <summary>
	/// Unlike From, this writes nothing. start is captured now, so changes made to the element
	/// before the tween runs are ignored.
	/// </summary>
	public TDerive To(T v)
	{
		start			= (T)_property.GetValue(_element, null);
		dest			= v;
		return this as TDerive;
	}
	
	public TDerive FromTo(T f, T t)
	{
		start			= f;
		_property.SetValue(_element, start, null);
		dest			= t;
		return this as TDerive;
	}
	
	public T from
	{
		// Reads the live property value, not the stored start, while the setter both stores start
		// and writes it. to, by contrast, only touches dest.
		get
		{
			return (T)_property.GetValue(_element, null);
		}
		set
		{
			start		= value;
			_property.SetValue(_element, start, null);
		}
	}
	
	public T to
	{
		get
		{
			return dest;
		}
		set
		{
			dest = value;
		}
	}
	
	public override void setStartValueToElement()
	{
		_property.SetValue(_element, start, null);
	}
	
	public override void	setDestValueToElement()
	{
		_property.SetValue(_element, dest, null);
	}
}

public class FloatPropertyData : TPropertyData<float, FloatPropertyData>
{
	public FloatPropertyData(object element, string property, Equations.Function equation)
		:base(element, property, equation)
	{}
	
	public FloatPropertyData(object element, string property, Equations.Function t, float start_, float dest_)
		:base(element, property, t, start_, dest_)
	{}
	
	public FloatPropertyData(object element, Equations.Function equation)
		:base(element, equation)
	{}	
	
	public override void onTransition(float currentTime, float timeLength)
	{
		// The equation receives dest minus start as the change. Start 2 and dest 5 at half time
		// with linear gives 2 plus 3 times 0.5, which is 3.5.
		float v	= _equation(currentTime, timeLength, start, dest - start);
		_property.SetValue(_element, v, null);
	}
	
	public FloatPropertyData By(float v)
	{
		start			= (float)_property.GetValue(_element, null);
		// Makes a relative move: start is read now and dest is start plus v, so dir then returns
		// v.
		dest			= start + v;
		return			this;
	}
	
	public float dir
	{
		get
		{
			return dest - start;
		}
	}
}

public class DoublePropertyData : TPropertyData<double, DoublePropertyData>
{	
	public DoublePropertyData(object element, string property, Equations.Function equation)
		:base(element, property, equation)
	{}
	
	public DoublePropertyData(object element, string property, Equations.Function t, double start_, double dest_)
		:base(element, property, t, start_, dest_)
	{}
	
	public DoublePropertyData(object element, Equations.Function equation)
		:base(element, equation)
	{}	
	
	public override void onTransition(float currentTime, float timeLength)
	{
		// start and the change are cast to float before easing, so precision beyond float is lost.
		// The float result is widened back to double for writing.
		double v	= _equation(currentTime, timeLength, (float)start, (float)(dest - start));
		_property.SetValue(_element, v, null);
	}
	
	public DoublePropertyData By(double v)
	{
		start			= (double)_property.GetValue(_element, null);
		dest			= start + v;
		return			this;
	}
	
	public double dir
	{
		get
		{
			return dest - start;
		}
	}
}

public class Vector2PropertyData : TPropertyData<Vector2, Vector2PropertyData>
{
	public Vector2PropertyData(object element, string property, Equations.Function equation)
		:base(element, property, equation)
	{}

	public Vector2PropertyData(object element, string property, Equations.Function t, Vector2 start_, Vector2 dest_)
		:base(element, property, t, start_, dest_)
	{}
	
	public Vector2PropertyData(object element, Equations.Function equation)
		:base(element, equation)
	{}	
	
	public override void onTransition(float currentTime, float timeLength)
	{
		// Each component is eased separately with the same curve, so curves such as Back overshoot
		// along every axis.
		Vector2 s	= dest - start;
		float cx	= _equation(currentTime, timeLength, start.x, s.x);
		float cy	= _equation(currentTime, timeLength, start.y, s.y);
		_property.SetValue(_element, new Vector2(cx, cy), null);
	}
	
	public Vector2PropertyData By(Vector2 v)
	{
		start			= (Vector2)_property.GetValue(_element, null);
		dest			= start + v;
		return			this;
	}
	
	public Vector2 dir
	{
		get
		{
			return dest - start;
		}
	}
}


public class Vector3PropertyData : TPropertyData<Vector3, Vector3PropertyData>
{
	public Vector3PropertyData(object element, string property, Equations.Function equation)
		:base(element, property, equation)
	{}

	public Vector3PropertyData(object element, string property, Equations.Function t, Vector3 start_, Vector3 dest_)
		:base(element, property, t, start_, dest_)
	{}
	
	public Vector3PropertyData(object element, Equations.Function equation)
		:base(element, equation)
	{}	
	
	public override void onTransition(float currentTime, float timeLength)
	{
		Vector3 s	= dest - start;
		float cx	= _equation(currentTime, timeLength, start.x, s.x);
		float cy	= _equation(currentTime, timeLength, start.y, s.y);
		float cz	= _equation(currentTime, timeLength, start.z, s.z);
		_property.SetValue(_element, new Vector3(cx, cy, cz), null);
	}
	
	public Vector3PropertyData By(Vector3 v)
	{
		start			= (Vector3)_property.GetValue(_element, null);
		dest			= start + v;
		return			this;
	}
	
	public Vector3 dir
	{
		get
		{
			return dest - start;
		}
	}
}

public class Vector3SlerpPropertyData : TPropertyData<Vector3, Vector3SlerpPropertyData>
{
	public Vector3SlerpPropertyData(object element, string property, Equations.Function equation)
		:base(element, property, equation)
	{}

	public Vector3SlerpPropertyData(object element, string property, Equations.Function t, Vector3 start_, Vector3 dest_)
		:base(element, property, t, start_, dest_)
	{}
	
	public Vector3SlerpPropertyData(object element, Equations.Function equation)
		:base(element, equation)
	{}	
	
	public override void onTransition(float currentTime, float timeLength)
	{
		// The equation maps time to a 0..1 fraction, which Vector3.Slerp uses to interpolate
		// direction and length. Slerp clamps that fraction to 0..1, so overshoot from Back or
		// Elastic curves is cut off.
		float ct	= _equation(currentTime, timeLength, 0, 1);
		Vector3 c	= Vector3.Slerp(start, dest, ct);
		_property.SetValue(_element, c, null);
	}
	
	public Vector3SlerpPropertyData By(Vector3 v)
	{
		start			= (Vector3)_property.GetValue(_element, null);
		dest			= start + v;
		return			this;
	}
	
	public Vector3 dir
	{
		get
		{
			return dest - start;
		}
	}
}

public class Vector4PropertyData : TPropertyData<Vector4, Vector4PropertyData>
{
	public Vector4PropertyData(object element, string property, Equations.Function equation)
		:base(element, property, equation)
	{}

	public Vector4PropertyData(object element, string property, Equations.Function t, Vector4 start_, Vector4 dest_)
		:base(element, property, t, start_, dest_)
	{}
	
	public Vector4PropertyData(object element, Equations.Function equation)
		:base(element, equation)
	{}	
	
	public override void onTransition(float currentTime, float timeLength)
	{
		float ct	= _equation(currentTime, timeLength, 0, 1);
		// Vector4.Lerp likewise clamps the eased fraction to 0..1, unlike the per-component types.
		Vector4 c	= Vector4.Lerp(start, dest, ct);
		_property.SetValue(_element, c, null);
	}
	
	public Vector4PropertyData By(Vector4 v)
	{
		start			= (Vector4)_property.GetValue(_element, null);
		dest			= start + v;
		return			this;
	}
	
	public Vector4 dir
	{
		get
		{
			return dest - start;
		}
	}
}
