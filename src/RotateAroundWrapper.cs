/*
 * Each assignment to angle rotates the Transform about the stored axis through the stored point.
 * Rotations add up, so setting 10 and then 20 turns it by 30 in total. Changing point or axis only
 * affects later assignments.
 */
using UnityEngine;

public class RotateAroundWrapper
{
	private Transform 	_transform;
	private Vector3			_point;
	private Vector3			_axis;
	private float 			_angle;
	
	public RotateAroundWrapper(Transform transform, Vector3 point, Vector3 axis, float angle)
	{
		_transform 	= transform;
		_point			= point;
		_axis 		= axis;
		_angle 		= angle;
	}
	
	public Vector3 point
	{
		get{ return _point; }
		set
		{
			_point = value;
		}
	}
	
	public Vector3 axis
	{
		get{ return _axis; }
		set
		{
			_axis = value;
		}
	}
	
	public float angle
	{
		get{ return _angle; }
		set
		{
			_angle = value;
			
			_transform.RotateAround(_point, _axis, _angle); //wrapper
		}
	}
}
