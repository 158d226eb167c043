/*
 * Exposes each single axis of a Transform's world position, local position, world and local euler
 * angles and local scale as a float property, so the float animation can drive one axis by name.
 * The object becomes its own reflection target and floatProperty names the wrapper to drive. Each
 * setter reads the full Vector3, replaces one axis and assigns it back, keeping the other two axes
 * as they were at that moment.
 */
using UnityEngine;
using System;

public class TransformFloatPropertyData : FloatPropertyData {

	private Transform _transform;
	
	public TransformFloatPropertyData(Transform element, string floatProperty, Equations.Function equation)
		: base(null, equation) {
		// Every wrapper dereferences the Transform, so a null one is rejected up front.
		if (element == null) {
			throw new Exception("element == null");
		}
		_transform = element;
		_element = this;
		
		Property (floatProperty);
	}
	
	public TransformFloatPropertyData(Transform element, string floatProperty, Equations.Function equation, float start_, float dest_)
		: base(null, equation) {
		if (element == null) {
			throw new Exception("element == null");
		}
		_transform = element;
		_element = this;
		
		Property (floatProperty);
		start = start_;
		dest = dest_;
	}
	
	public float positionX { 
		get { 
			return _transform.position.x;
		} 
		set {
			// Vector3 is a struct, so setting v.x changes only the copy; assigning it back is what
			// moves the Transform.
			Vector3 v = _transform.position;
			v.x = value;
			_transform.position = v;
		}
	}

	public float positionY { 
		get { 
			return _transform.position.y;
		} 
		set {
			Vector3 v = _transform.position;
			v.y = value;
			_transform.position = v;
		}
	}

	public float positionZ { 
		get { 
			return _transform.position.z;
		} 
		set {
			Vector3 v = _transform.position;
			v.z = value;
			_transform.position = v;
		}
	}

	public float localPositionX { 
		get { 
			return _transform.localPosition.x;
		} 
		set {
			Vector3 v = _transform.localPosition;
			v.x = value;
			_transform.localPosition = v;
		}
	}

	public float localPositionY { 
		get { 
			return _transform.localPosition.y;
		} 
		set {
			Vector3 v = _transform.localPosition;
			v.y = value;
			_transform.localPosition = v;
		}
	}
	
	public float localPositionZ { 
		get { 
			return _transform.localPosition.z;
		} 
		set {
			Vector3 v = _transform.localPosition;
			v.z = value;
			_transform.localPosition = v;
		}
	}

	public float eulerAnglesX { 
		get { 
			return _transform.eulerAngles.x;
		} 
		set {
			// Unity reports euler angles in the range 0 to 360, so a value written as -10 reads
			// back as 350, and the other two axes are rewritten in that form too.
			Vector3 v = _transform.eulerAngles;
			v.x = value;
			_transform.eulerAngles = v;
		}
	}
	
	public float eulerAnglesY { 
		get { 
			return _transform.eulerAngles.y;
		} 
		set {
			Vector3 v = _transform.eulerAngles;
			v.y = value;
			_transform.eulerAngles = v;
		}
	}
	
	public float eulerAnglesZ { 
		get { 
			return _transform.eulerAngles.z;
		} 
		set {
			Vector3 v = _transform.eulerAngles;
			v.z = value;
			_transform.eulerAngles = v;
		}
	}

	public float localEulerAnglesX { 
		get { 
			return _transform.localEulerAngles.x;
		} 
		set {
			// Local angles are read back in the same 0 to 360 form as the world angles.
			Vector3 v = _transform.localEulerAngles;
			v.x = value;
			_transform.localEulerAngles = v;
		}
	}

	public float localEulerAnglesY { 
		get { 
			return _transform.localEulerAngles.y;
		} 
		set {
			Vector3 v = _transform.localEulerAngles;
			v.y = value;
			_transform.localEulerAngles = v;
		}
	}
	
	public float localEulerAnglesZ { 
		get { 
			return _transform.localEulerAngles.z;
		} 
		set {
			Vector3 v = _transform.localEulerAngles;
			v.z = value;
			_transform.localEulerAngles = v;
		}
	}

	public float localScaleX { 
		get { 
			return _transform.localScale.x;
		} 
		set {
			Vector3 v = _transform.localScale;
			v.x = value;
			_transform.localScale = v;
		}
	}
	
	public float localScaleY { 
		get { 
			return _transform.localScale.y;
		} 
		set {
			Vector3 v = _transform.localScale;
			v.y = value;
			_transform.localScale = v;
		}
	}
	
	public float localScaleZ { 
		get { 
			return _transform.localScale.z;
		} 
		set {
			Vector3 v = _transform.localScale;
			v.z = value;
			_transform.localScale = v;
		}
	}
}
