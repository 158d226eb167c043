/*
 * Animates a whole named material color: the object passes itself as reflection target and fixes
 * the reflected property to its own color wrapper, which reads and writes the material under
 * _matProperty.
 */
using UnityEngine;
using System;

public class MaterialColorPropertyData : ColorPropertyData {

	private Material _material;
	private string _matProperty;

	public MaterialColorPropertyData(Material element, string property, Equations.Function equation)
		: base(null, equation) {
		// A null material throws here rather than on the first frame.
		if (element == null) {
			throw new Exception("element == null");
		}
		_material = element;
		_element = this;

		Property ("color");
		_matProperty = property;
	}
	
	public MaterialColorPropertyData(Material element, string property, Equations.Function equation, Color start_, Color dest_)
		: base(null, equation) {
		if (element == null) {
			throw new Exception("element == null");
		}
		_material = element;
		_element = this;
		
		Property ("color");
		_matProperty = property;
		start = start_;
		dest = dest_;
	}

	public Color color { 
		get { 
			return _material.GetColor(_matProperty);
		} 
		set {
			_material.SetColor(_matProperty, value);
		}
	}
}
