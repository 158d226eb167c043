/*
 * Keeps one named color property the same on two materials, taken directly or from the renderers
 * of two Transforms, GameObjects or MonoBehaviours. Getters read only the first material. Each
 * single-channel setter reads the current color of each material, replaces one component and
 * writes it back, so the other channels stay as they were.
 */
using UnityEngine;

public class DoubleMatWrapper
{
	private Material 	_mat0 = null;
	private Material 	_mat1 = null;
	private string		_propertyName = null;
	
	public DoubleMatWrapper(Material mat0, Material mat1, string propertyName)
	{
		_mat0 = mat0;
		_mat1 = mat1;
		_propertyName = propertyName;
	}
	
	public DoubleMatWrapper(Transform t0, Transform t1, string propertyName)
	{
		_mat0 = t0.renderer.material;
		_mat1 = t1.renderer.material;
		_propertyName = propertyName;
	}
	
	public DoubleMatWrapper(GameObject go0, GameObject go1, string propertyName)
	{
		_mat0 = go0.renderer.material;
		_mat1 = go1.renderer.material;
		_propertyName = propertyName;
	}
	
	public DoubleMatWrapper(MonoBehaviour mono0, MonoBehaviour mono1, string propertyName)
	{
		_mat0 = mono0.renderer.material;
		_mat1 = mono1.renderer.material;
		_propertyName = propertyName;
	}
	
	//float alpha
	public float a
	{
		// If _mat0 has alpha 1 and _mat1 has alpha 0.3, this returns 1. Setting 0.5 makes the
		// alpha of both materials 0.5, and each keeps its own r, g and b.
		get{ return _mat0.GetColor(_propertyName).a; }
		set
		{
			Color color = _mat0.GetColor(_propertyName);
			color.a = value;
			_mat0.SetColor(_propertyName, color);	//wrapper
			
			Color color1 = _mat1.GetColor(_propertyName);
			color1.a = value;
			_mat1.SetColor(_propertyName, color1);	//wrapper
		}
	}
	
	public float r
	{
		get{ return _mat0.GetColor(_propertyName).r; }
		set
		{
			Color color = _mat0.GetColor(_propertyName);
			color.r = value;
			_mat0.SetColor(_propertyName, color);	//wrapper
			
			Color color1 = _mat1.GetColor(_propertyName);
			color1.r = value;
			_mat1.SetColor(_propertyName, color1);	//wrapper
		}
	}
	
	public float g
	{
		get{ return _mat0.GetColor(_propertyName).g; }
		set
		{
			Color color = _mat0.GetColor(_propertyName);
			color.g = value;
			_mat0.SetColor(_propertyName, color);	//wrapper
			
			Color color1 = _mat1.GetColor(_propertyName);
			color1.g = value;
			_mat1.SetColor(_propertyName, color1);	//wrapper
		}
	}
	
	public float b
	{
		get{ return _mat0.GetColor(_propertyName).b; }
		set
		{
			Color color = _mat0.GetColor(_propertyName);
			color.b = value;
			_mat0.SetColor(_propertyName, color);	//wrapper
			
			Color color1 = _mat1.GetColor(_propertyName);
			color1.b = value;
			_mat1.SetColor(_propertyName, color1);	//wrapper
		}
	}
	
	public Color color
	{
		// The whole-color setter replaces all four channels on both materials, so any earlier
		// difference between them is gone.
		get{ return _mat0.GetColor(_propertyName); }
		set
		{
			_mat0.SetColor(_propertyName, value);	//wrapper
			_mat1.SetColor(_propertyName, value);	//wrapper
		}
	}
	
	public Color mainColor
	{
		// This property uses the main color of each material and ignores _propertyName.
		get{ return _mat0.color; }
		set
		{
			_mat0.color = value;	//wrapper
			_mat1.color = value;	//wrapper
		}
	}
}
