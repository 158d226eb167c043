/*
 * Each assignment to angle rotates the Transform about the stored local axis by that angle.
 * Rotations add up from one assignment to the next, and the constructor itself does not rotate.
 */
using UnityEngine;

public class RotateAroundLocalWrapper
{
	private Transform 	_transform;
	private Vector3			_axis;
	private float 			_angle;
	
	public RotateAroundLocalWrapper(Transform transform, Vector3 axis, float angle)
	{
		_transform 	= transform;
		_axis 		= axis;
		_angle 		= angle;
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
			
			_transform.RotateAroundLocal(_axis, _angle); //wrapper
		}
	}
}
