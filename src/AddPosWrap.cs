/*
 * Wraps a Transform so that assigning addPosition or addLocalPosition moves it by that vector in
 * world or local space, and keeps the vector in _value.
 */
using UnityEngine;

public class AddPosWrap
{
	private Transform elem;
	public Vector3 _value;
	
	public AddPosWrap(Transform e)
	{
		elem = e;
	}
	
	public AddPosWrap(Transform e, Vector3 v)
	{
		elem = e;
		_value = v;
	}
	
	public Vector3 addPosition
	{
		get{ return _value; }
		set
		{
			_value = value;
			elem.position += value; //wrapper
		}
	}
	
	public Vector3 addLocalPosition
	{
		get{ return _value; }
		set
		{
			_value = value;
			elem.localPosition += value; //wrapper
		}
	}
}
