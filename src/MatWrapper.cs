/*
 * Gives assignable float and Color properties for one material, for either a named color property
 * or the main color. Each single-channel setter reads the current color, replaces one component
 * and writes the color back, so the other three channels stay the same.
 */
using UnityEngine;

public class MatWrapper
{
	private Material _mat = null;
	private string _propertyName = null;

	public MatWrapper(Material mat, string propertyName)
	{
		_mat = mat;
		_propertyName = propertyName;
	}
	
	public MatWrapper(Transform t, string propertyName)
	{
		// Only the material of the Transform's own renderer is used, not any child's.
		_mat = t.renderer.material;
		_propertyName = propertyName;
	}
	
	public MatWrapper(GameObject go, string propertyName)
	{
		_mat = go.renderer.material;
		_propertyName = propertyName;
	}

	public MatWrapper(MonoBehaviour mono, string propertyName)
	{
		_mat = mono.renderer.material;
		_propertyName = propertyName;
	}
	
	//------------------------
	
	//float alpha
	public float a
	{
		get{ return _mat.GetColor(_propertyName).a; }
		set
		{
			Color color = _mat.GetColor(_propertyName);
			color.a = value;
			_mat.SetColor(_propertyName, color);	//wrapper
		}
	}
	
	public float r
	{
		get{ return _mat.GetColor(_propertyName).r; }
		set
		{
			Color color = _mat.GetColor(_propertyName);
			color.r = value;
			_mat.SetColor(_propertyName, color);	//wrapper
		}
	}
	
	public float g
	{
		get{ return _mat.GetColor(_propertyName).g; }
		set
		{
			Color color = _mat.GetColor(_propertyName);
			color.g = value;
			_mat.SetColor(_propertyName, color);	//wrapper
		}
	}
	
	public float b
	{
		get{ return _mat.GetColor(_propertyName).b; }
		set
		{
			Color color = _mat.GetColor(_propertyName);
			color.b = value;
			_mat.SetColor(_propertyName, color);	//wrapper
		}
	}
	
	//---------
	
	public Color color
	{
		get{ return _mat.GetColor(_propertyName); }
		set
		{
			_mat.SetColor(_propertyName, value);	//wrapper
		}
	}
	
	//-----------
	public Color mainColor
	{
		get{ return _mat.color; }
		set
		{
			_mat.color = value;	//wrapper
		}
	}
	
	/// <summary>
	/// These mainColor_ properties do the same read-modify-write on the main color. For example,
	/// with a main color of (1,1,1,1), setting mainColor_a to 0 gives (1,1,1,0).
	/// </summary>
	public float mainColor_a
	{
		get{ return _mat.color.a; }
		set
		{
			Color color = _mat.color;
			color.a = value;
			_mat.color = color;	//wrapper
		}
	}
	
	public float mainColor_r
	{
		get{ return _mat.color.r; }
		set
		{
			Color color = _mat.color;
			color.r = value;
			_mat.color = color;	//wrapper
		}
	}
	
	public float mainColor_g
	{
		get{ return _mat.color.g; }
		set
		{
			Color color = _mat.color;
			color.g = value;
			_mat.color = color;	//wrapper
		}
	}
	
	public float mainColor_b
	{
		get{ return _mat.color.b; }
		set
		{
			Color color = _mat.color;
			color.b = value;
			_mat.color = color;	//wrapper
		}
	}
}
