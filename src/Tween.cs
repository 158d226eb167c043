/*
 * Holds one animation over an element: a list of property animators that share a duration, a delay
 * and an easing equation. Builder methods such as to, from, fromTo, by and the move family append
 * animators and return the tween for chaining. Per tick, start reports the moment the delay runs
 * out, animate advances time and updates every animator, and a true result from animate means the
 * duration is over and finished should run to write final values. Delay is kept as negative
 * current time that counts up to zero.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Tween {

	public enum STATE { Delaying, Playing, Pausing, Finished }
	/// <summary>
	/// Starts as Delaying; start, resume and restart set Playing, but animate checks only for
	/// Pausing and Finished, so a Delaying tween animates normally.
	/// </summary>
	public STATE _state = STATE.Delaying;

	public object _key = null;
	
	protected object _element;
	protected float _timeLength;
	/// <summary>
	/// Negative while delayed: a delay of 1.5 stores -1.5, and animators are only touched once this
	/// rises above zero.
	/// </summary>
	protected float _currentTime;
	protected Equations.Function _equation;

	public Function onStart;
	public Function onUpdate;
	public Function onComplete;

	/// <summary>
	/// Serializable so Unity can store and show these settings on components; time is in the same
	/// units as the deltaTime given to animate.
	/// </summary>
	[Serializable]
	public class Info {
		public float time = 5.0f;	//duration
		public float delay = 0.0f;
		public Equations.Enum equation;
	}

	[Serializable]
	public class Info1 : Info {
		public UnityEngine.Object element = null;
	}

	/// <summary>
	/// Every animator here is updated with the same time and duration and gets its destination
	/// written in finished.
	/// </summary>
	protected List<IPropertyData> _propertyList = new List<IPropertyData>();
	
	public Tween(object element, float time, float delay, Equations.Function equation) {
		_element = element;
		_timeLength = time;
		_currentTime = -delay;
		_equation = equation;
	}
	
	/// <summary>
	/// With no duration, animate returns true on the first tick whose time is above zero, without
	/// any update in between.
	/// </summary>
	public Tween(object element, Equations.Function equation) {
		_element = element;
		_timeLength = 0.0f;
		_currentTime = 0.0f;
		_equation = equation;
	}
	
	public Tween(object element) {
		_element = element;
		_timeLength = 0.0f;
		_currentTime = 0.0f;
		_equation = Equations.linear;
	}
	
	public Tween(object element, Info info) {
		// Unlike the other constructors, the Info forms throw on a null element.
		if (element == null) {
			throw new Exception ();
		}

		_element = element;
		_timeLength = info.time;
		_currentTime = -info.delay;
		_equation = Equations.getEquation(info.equation);
	}
	
	public Tween(Info1 info) {
		if (info.element == null) {
			throw new Exception ();
		}
		
		_element = info.element;
		_timeLength = info.time;
		_currentTime = -info.delay;
		_equation = Equations.getEquation (info.equation);
	}
	
	public object element {
		get {
			return _element;
		}
	}
	
	public Tween Time(float t) {
		_timeLength = t;
		return this;
	}
	
	/// <summary>
	/// Sets the remaining delay outright rather than adding to it; the move methods reset current
	/// time to zero, so Delay must come after them.
	/// </summary>
	public Tween Delay(float d) {
		_currentTime = -d;
		return this;
	}

	/// <summary>
	/// Overwrites the equation of every animator already listed, even ones given their own through
	/// add; animators created later take the new value from _equation.
	/// </summary>
	public Tween Equation(Equations.Function e) {
		_equation = e;
		foreach (IPropertyData pd in _propertyList) {
			pd._equation = e;
		}
		return this;
	}
	
	public Tween Equation(Equations.Enum e) {
		return Equation (Equations.getEquation (e));
	}
	
	public Tween CurrentTime(float c) {
		_currentTime = c;
		return this;
	}

	public Tween OnStart(Function start)
	{
		onStart = start;
		return this;
	}
	
	public Tween OnUpdate(Function update)
	{
		onUpdate = update;
		return this;
	}

	public Tween OnComplete(Function complete)
	{
		onComplete = complete;
		return this;
	}

	public Tween pause() {
		_state = STATE.Pausing;
		return this;
	}

	public Tween resume() {
		_state = STATE.Playing;
		return this;
	}

	/// <summary>
	/// Restarts at time zero, so the original delay is not replayed; the state becomes Playing even
	/// after finished.
	/// </summary>
	public Tween restart() {
		_state = STATE.Playing;
		_currentTime = 0.0f;
		return this;
	}

	public Tween addToTweener(Tweener tweener) {
		tweener.addTween (this);
		return this;
	}
	
	public Tween addToTweener(object key, Tweener tweener) {
		tweener.addTween (key, this);
		return this;
	}

	public Tween addToTweenerRemoveLast(Tweener tweener) {
		tweener.addTweenRemoveLast (this);
		return this;
	}

	public Tween addToTweenerRemoveLast(object key, Tweener tweener) {
		tweener.addTweenRemoveLast (key, this);
		return this;
	}

	public delegate void Function();

	/// <summary>
	/// Fills in the tween's element and equation only where the animator has none, so an animator
	/// built for another object keeps its own target.
	/// </summary>
	public Tween add(IPropertyData pd) {
		if (pd._element == null) {
			pd._element = _element;
		}
		if (pd._equation == null) {
			pd._equation = _equation;
		}
		_propertyList.Add (pd);
		return this;
	}

	/// <summary>
	/// Duration is distance over speed: from (0,0,0) to (3,4,0) at velocity 2 gives 5 / 2 = 2.5.
	/// Earlier animators are cleared and time reset to zero, dropping any delay.
	/// </summary>
	public Tween move(string property_, float velocity, Vector3 from_, Vector3 to_) {
		clearPropertys ();
		
		Vector3 v = to_ - from_;
		_timeLength = v.magnitude / velocity;
		_currentTime = 0.0f;
		
		return fromTo (property_, from_, to_);
	}

	/// <summary>
	/// dir is not normalised, so its length scales the distance: the target is the start plus dir
	/// times time times velocity.
	/// </summary>
	public Tween move(string property_, float velocity, float time, Vector3 dir) {
		clearPropertys ();

		_timeLength = time;
		_currentTime = 0.0f;

		Vector3PropertyData pd = new Vector3PropertyData(_element, property_, _equation).Start();
		_propertyList.Add ((IPropertyData)pd.To (pd.from + dir * _timeLength * velocity));

		return this;
	}
	
	/// <summary>
	/// Duration is the distance from pd.from to the target divided by velocity, so _timeLength is
	/// known before pd joins the list.
	/// </summary>
	public Tween moveTo(string property_, float velocity, Vector3 to_) {
		clearPropertys ();
		
		Vector3PropertyData pd = new Vector3PropertyData(_element, property_, _equation)
			.To(to_);
		Vector3 v = pd.to - pd.from;
		_timeLength = v.magnitude / velocity;
		_currentTime = 0.0f;
		
		_propertyList.Add((IPropertyData)pd);
		
		return this;
	}

	/// <summary>
	/// Travels velocity times time along the normalised direction toward to_, so it may stop short
	/// of to_ or pass it; if to_ equals the start the direction is zero and nothing moves.
	/// </summary>
	public Tween moveTo(string property_, float velocity, float time, Vector3 to_) {
		clearPropertys ();
		
		_timeLength = time;
		_currentTime = 0.0f;
		
		Vector3PropertyData pd = new Vector3PropertyData(_element, property_, _equation);
		Vector3 dir = (to_ - pd.from).normalized;
		
		_propertyList.Add((IPropertyData)pd.To(pd.from + dir * velocity * time));
		
		return this;
	}
	
	/// <summary>
	/// Duration is measured from from_ to pd.to, divided by velocity.
	/// </summary>
	public Tween moveFrom(string property_, float velocity, Vector3 from_) {
		clearPropertys ();
		
		Vector3PropertyData pd = new Vector3PropertyData(_element, property_, _equation)
			.From(from_);
		Vector3 v = pd.to - from_;
		_timeLength = v.magnitude / velocity;
		_currentTime = 0.0f;
		
		_propertyList.Add((IPropertyData)pd);
		
		return this;
	}
	
	/// <summary>
	/// Duration is the offset length over velocity; an offset of (0,6,0) at speed 3 lasts 2.
	/// </summary>
	public Tween moveBy(string property_, float velocity, Vector3 offset) {
		clearPropertys ();

		_timeLength = offset.magnitude / velocity;
		_currentTime = 0.0f;

		return by (property_, offset);
	}

	/// <summary>
	/// Each to, from, fromTo and by overload appends one animator bound to the tween's element and
	/// current equation; several may target the same member, and they run in insertion order each
	/// frame.
	/// </summary>
	public Tween to(string property_, float v) {
		FloatPropertyData fpd = new FloatPropertyData (_element, property_, _equation)
				.To (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}

	public Tween to(string property_, Double v) {
		DoublePropertyData fpd = new DoublePropertyData (_element, property_, _equation)
				.To (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween to(string property_, Vector2 v) {
		Vector2PropertyData fpd = new Vector2PropertyData (_element, property_, _equation)
			.To (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween to(string property_, Vector3 v) {
		Vector3PropertyData fpd = new Vector3PropertyData (_element, property_, _equation)
			.To (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween to(string property_, Vector4 v) {
		Vector4PropertyData fpd = new Vector4PropertyData (_element, property_, _equation)
			.To (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween to(string property_, Quaternion v) {
		QuaternionPropertyData fpd = new QuaternionPropertyData (_element, property_, _equation)
			.To (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween to(string property_, Rect v) {
		RectPropertyData fpd = new RectPropertyData (_element, property_, _equation)
			.To (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween to(string property_, Color v) {
		ColorPropertyData fpd = new ColorPropertyData (_element, property_, _equation)
			.To (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}

	public Tween from(string property_, float v) {
		FloatPropertyData fpd = new FloatPropertyData (_element, property_, _equation)
				.From (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween from(string property_, double v) {
		DoublePropertyData fpd = new DoublePropertyData (_element, property_, _equation)
				.From (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween from(string property_, Vector2 v) {
		Vector2PropertyData fpd = new Vector2PropertyData (_element, property_, _equation)
			.From (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween from(string property_, Vector3 v) {
		Vector3PropertyData fpd = new Vector3PropertyData (_element, property_, _equation)
			.From (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween from(string property_, Vector4 v) {
		Vector4PropertyData fpd = new Vector4PropertyData (_element, property_, _equation)
			.From (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween from(string property_, Quaternion v) {
		QuaternionPropertyData fpd = new QuaternionPropertyData (_element, property_, _equation)
			.From (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween from(string property_, Rect v) {
		RectPropertyData fpd = new RectPropertyData (_element, property_, _equation)
			.From (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween from(string property_, Color v) {
		ColorPropertyData fpd = new ColorPropertyData (_element, property_, _equation)
			.From (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween fromTo(string property_, float f, float t) {
		FloatPropertyData fpd = new FloatPropertyData (_element, property_, _equation, f, t);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween fromTo(string property_, Double f, Double t) {
		DoublePropertyData fpd = new DoublePropertyData (_element, property_, _equation, f, t);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}

	public Tween fromTo(string property_, Vector2 f, Vector2 t) {
		Vector2PropertyData fpd = new Vector2PropertyData(_element, property_, _equation, f, t);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}

	public Tween fromTo(string property_, Vector3 f, Vector3 t) {
		Vector3PropertyData fpd = new Vector3PropertyData(_element, property_, _equation, f, t);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween fromTo(string property_, Vector4 f, Vector4 t) {
		Vector4PropertyData fpd = new Vector4PropertyData(_element, property_, _equation, f, t);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween fromTo(string property_, Quaternion f, Quaternion t) {
		QuaternionPropertyData fpd = new QuaternionPropertyData (_element, property_, _equation, f, t);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween fromTo(string property_, Rect f, Rect t) {
		RectPropertyData fpd = new RectPropertyData (_element, property_, _equation, f, t);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}

	public Tween fromTo(string property_, Color f, Color t) {
		ColorPropertyData fpd = new ColorPropertyData (_element, property_, _equation, f, t);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween by(string property_, float v) {
		FloatPropertyData fpd = new FloatPropertyData (_element, property_, _equation).By (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween by(string property_, double v) {
		DoublePropertyData fpd = new DoublePropertyData (_element, property_, _equation).By (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}

	public Tween by(string property_, Vector2 v) {
		Vector2PropertyData fpd = new Vector2PropertyData(_element, property_, _equation).By (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}

	public Tween by(string property_, Vector3 v) {
		Vector3PropertyData fpd = new Vector3PropertyData(_element, property_, _equation).By (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}

	public Tween by(string property_, Vector4 v) {
		Vector4PropertyData fpd = new Vector4PropertyData(_element, property_, _equation).By (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}

	public Tween by(string property_, Rect v) {
		RectPropertyData fpd = new RectPropertyData(_element, property_, _equation).By (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}

	public Tween by(string property_, Color v) {
		ColorPropertyData fpd = new ColorPropertyData(_element, property_, _equation).By (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}
	
	public Tween by(string property_, Quaternion v) {
		QuaternionPropertyData fpd = new QuaternionPropertyData(_element, property_, _equation).By (v);
		_propertyList.Add ((IPropertyData)fpd);
		return this;
	}

	public Tween clearPropertys() {
		_propertyList.Clear ();
		return this;
	}
	
	/// <summary>
	/// Hook for subclasses to remap elapsed time before it reaches the animators; the duration
	/// passed with it is not remapped.
	/// </summary>
	protected virtual float timeTransform(float curr_time){
		return curr_time;
	}
	
	/// <summary>
	/// True only on the tick where time crosses from zero or below to above zero, e.g. -0.5 with
	/// delta 0.6; it does not advance time, so it has to run before animate with the same delta to
	/// see the crossing.
	/// </summary>
	public bool start(float deltaTime) {
		if (_currentTime <= 0 && (_currentTime + deltaTime) > 0) {
			_state = STATE.Playing;
			return true;
		}

		return false;
	}

	public virtual bool animate(float deltaTime) {
		// A paused tween neither advances time nor updates animators.
		if (_state == STATE.Pausing) {
			return false;
		}
		
		// A finished tween has to be restarted before it can animate again.
		if (_state == STATE.Finished) {
			throw new Exception ("_state == STATE.Finished");
		}
		
		_currentTime += deltaTime;
		if (_currentTime <= 0) {
			return false;
		}
		
		// On the tick that reaches the duration no onTransition runs; returning true leaves the
		// final values to finished.
		if (_currentTime < _timeLength) {
			float real_time = timeTransform(_currentTime);
			foreach (IPropertyData pd in _propertyList) {
				//animate created property data
				pd.onTransition (real_time, _timeLength);
			}
			return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// Writes every animator's destination so the end state is exact whatever the last frame step
	/// was, and marks the tween Finished so a further animate throws.
	/// </summary>
	public virtual bool finished() {
		_state = STATE.Finished;
		foreach (IPropertyData pd in _propertyList) {
			//reset property value using DestValue
			pd.setDestValueToElement ();
		}
		
		return true;
	}
}
