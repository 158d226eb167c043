/*
 * Lets the float animation drive one channel of a named material color. The base gets no target
 * and the object becomes its own reflection target, so the animated property name is looked up on
 * this wrapper's a, r, g and b properties, which forward to the material color under _matProperty.
 */
using UnityEngine;
using System;

public class MaterialColorFloatPropertyData : FloatPropertyData {

	private Material _material;
	private string _matProperty;
	
	public MaterialColorFloatPropertyData(Material element, string matProperty, string colorProperty, Equations.Function equation)
		: base(null, equation) {
		// A null material throws here, before any channel access can reach it.
		if (element == null) {
			throw new Exception("element == null");
		}
		_material = element;
		_element = this;
		
		Property (colorProperty);
		_matProperty = matProperty;
	}
	
	public MaterialColorFloatPropertyData(Material element, string matProperty, string colorProperty, Equations.Function equation, float start_, float dest_)
		: base(null, equation) {
		if (element == null) {
			throw new Exception("element == null");
		}
		_material = element;
		_element = this;
		
		Property (colorProperty);
		_matProperty = matProperty;
		start = start_;
		dest = dest_;
	}

	public float a { 
		get { 
			return _material.GetColor(_matProperty).a;
		} 
		set {
			// Color is a struct, so the channel is changed on a copy and the whole color is set
			// back; changing only the returned value would leave the material as it was.
			Color c = _material.GetColor(_matProperty);
			c.a = value;
			_material.SetColor(_matProperty, c);
		}
	}

	public float r { 
		get { 
			return _material.GetColor(_matProperty).r;
		} 
		set {
			Color c = _material.GetColor(_matProperty);
			c.r = value;
			_material.SetColor(_matProperty, c);
		}
	}
	
	public float g { 
		get { 
			return _material.GetColor(_matProperty).g;
		} 
		set {
			Color c = _material.GetColor(_matProperty);
			c.g = value;
			_material.SetColor(_matProperty, c);
		}
	}

	public float b { 
		get { 
			return _material.GetColor(_matProperty).b;
		} 
		set {
			Color c = _material.GetColor(_matProperty);
			c.b = value;
			_material.SetColor(_matProperty, c);
		}
	}
}
