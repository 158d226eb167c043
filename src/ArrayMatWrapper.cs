/*
 * Sets one named color property on a group of materials together. The materials come from every
 * Renderer found by GetComponentsInChildren on a Transform, GameObject or MonoBehaviour, or they
 * are added one at a time with addMat. Each getter reads only the first material, and each setter
 * writes to all of them.
 */
using UnityEngine;
using System.Collections.Generic;  //泛型的List

public class ArrayMatWrapper
{
	private string _propertyName = null;
	private List<Material> _mats = new List<Material>();
	
	public ArrayMatWrapper(Transform t, string propertyName)
	{
		Renderer[] rens = t.GetComponentsInChildren<Renderer>();
		foreach(Renderer r in rens)
		{
			_mats.Add(r.material);
		}
		
		_propertyName = propertyName;
	}
	
	public ArrayMatWrapper(GameObject go, string propertyName)
	{
		Renderer[] rens = go.GetComponentsInChildren<Renderer>();
		foreach(Renderer r in rens)
		{
			_mats.Add(r.material);
		}
		
		_propertyName = propertyName;
	}
	
	public ArrayMatWrapper(MonoBehaviour mono, string propertyName)
	{
		Renderer[] rens = mono.GetComponentsInChildren<Renderer>();
		foreach(Renderer r in rens)
		{
			_mats.Add(r.material);
		}
		
		_propertyName = propertyName;
	}
	
	/// <summary>
	/// This constructor starts with no materials, so addMat must be called before any getter is
	/// read, because getters index element 0.
	/// </summary>
	public ArrayMatWrapper(string propertyName)
	{
		_propertyName = propertyName;
	}
	
	public void addMat(Material m) {_mats.Add(m);}
	
	//----------------------------------------

	//float alpha
	public float a
	{
		// Each channel setter changes only its own component on each material. For example,
		// setting a to 0.5 turns red (1,0,0,1) into (1,0,0,0.5) and blue (0,0,1,1) into
		// (0,0,1,0.5).
		get{ return _mats[0].GetColor(_propertyName).a; }
		set
		{
			foreach(Material m in _mats)
			{
				Color color = m.GetColor(_propertyName);
				color.a = value;
				m.SetColor(_propertyName, color);	//wrapper
			}
		}
	}
	
	public float r
	{
		get{ return _mats[0].GetColor(_propertyName).r; }
		set
		{
			foreach(Material m in _mats)
			{
				Color color = m.GetColor(_propertyName);
				color.r = value;
				m.SetColor(_propertyName, color);	//wrapper
			}
		}
	}
	
	public float g
	{
		get{ return _mats[0].GetColor(_propertyName).g; }
		set
		{
			foreach(Material m in _mats)
			{
				Color color = m.GetColor(_propertyName);
				color.g = value;
				m.SetColor(_propertyName, color);	//wrapper
			}
		}
	}
	
	public float b
	{
		get{ return _mats[0].GetColor(_propertyName).b; }
		set
		{
			foreach(Material m in _mats)
			{
				Color color = m.GetColor(_propertyName);
				color.b = value;
				m.SetColor(_propertyName, color);	//wrapper
			}
		}
	}
	
	//color
	public Color color
	{
		get{ return _mats[0].GetColor(_propertyName); }
		set
		{
			foreach(Material m in _mats)
			{
				m.SetColor(_propertyName, value);	//wrapper
			}
		}
	}
	
	//--------------------
	public Color mainColor
	{
		// This property uses each material's main color and ignores _propertyName.
		get{ return _mats[0].color; }
		set
		{
			foreach(Material m in _mats)
			{
				m.color = value;	//wrapper
			}
		}
	}
}
