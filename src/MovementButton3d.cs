/*
 * Works like a touch joystick. Touch down moves the control to the touch point, or only the
 * centerButton knob when autoSetPosByTouchDown is off. Touch moves place the knob relative to the
 * control, limited to range, and touch up returns the control to its stored position. Begin, move
 * and end messages go to onHandleObjct or up the hierarchy, with this component as the argument so
 * receivers can read direction and deltaPosition.
 */
using UnityEngine;

public class MovementButton3d : MonoBehaviour {
	
	[System.NonSerialized]
	public Vector3 direction;
	[System.NonSerialized]
	public Vector3 deltaPosition;

	public Transform centerButton;
	public float range = 1;
	public bool autoSetPosByTouchDown = true;
	
	public MonoBehaviour onHandleObjct;
	
	private Vector3 _originalPos;

	private void Awake()
	{
		// The rest position is captured here and refreshed by onPositionChange, so a layout move
		// becomes the new position that touch up returns to.
		_originalPos = transform.localPosition;
		if(centerButton == null)
		{
			centerButton = transform.Find("centerButton");
		}
		if(centerButton){
			centerButton.renderer.enabled = false;
		}
	}
	
	private void onPositionChange()
	{
		_originalPos = transform.localPosition;
	}
	
	protected void onTouchDown(Touch touch) 
	{
		Ray ray = TouchInput.ray;
		Plane plane = new Plane(transform.forward,transform.position);
		float f;
		if(plane.Raycast( ray, out f)){
			direction = Vector3.zero;
			deltaPosition = Vector3.zero;
			
			if(autoSetPosByTouchDown)
			{
				transform.position = ray.GetPoint(f);
				if(centerButton)
				{
					centerButton.position = transform.position;
					centerButton.renderer.enabled = true;
				}
			}else if(centerButton){
				centerButton.position = ray.GetPoint(f);
				centerButton.renderer.enabled = true;
			}
		}else{
			throw new System.Exception();
		}

		sendMovementBeginMessage();
	}
	
	protected void onTouchMove(Touch touch) 
	{
		Ray ray = TouchInput.ray;
		Plane plane = new Plane(transform.forward,transform.position);
		
		float planeHitDistance;
		if(plane.Raycast( ray, out planeHitDistance)){
			Vector3 lastDir = direction;
			Vector3 pos = ray.GetPoint(planeHitDistance);
			// direction is the offset from the control's centre divided by range. A point 0.5 away
			// with range 1 gives length 0.5; past range the direction is normalised and the knob
			// is held on the circle of radius range.
			direction = pos - transform.position;
			direction/=range;
			
			// deltaPosition is taken before the limit is applied, so it can be larger than the
			// change in the limited direction.
			deltaPosition = direction - lastDir;
			
			
			if(direction.magnitude>1){
				direction.Normalize();
				pos = transform.position + direction * range;
			}
			
			if(centerButton)
			{
				centerButton.position = pos;
			}
		}else{
			throw new System.Exception();
		}

		
		sendMovementMessage();
	}

	protected void onTouchUp(Touch touch) 
	{
		transform.localPosition = _originalPos;
		// direction is reset before the final move message, so receivers see the stop before the
		// end message.
		direction = Vector3.zero;
		if(centerButton)
		{
			centerButton.renderer.enabled = false;
		}

		sendMovementMessage();
		sendMovementEndMessage();
	}

	
	public string onMovementFunction = "onMove";
	void sendMovementMessage()
	{
		if(onMovementFunction.Length == 0)
		{
			return;
		}
		
		if(onHandleObjct){
			onHandleObjct.SendMessage(onMovementFunction, this);
		}else{
			SendMessageUpwards(onMovementFunction, this);
		}
	}
	
	public string onMovementBeginFunction = "onMoveBegin";
	void sendMovementBeginMessage()
	{
		if(onMovementBeginFunction.Length == 0)
		{
			return;
		}
		
		if(onHandleObjct){
			onHandleObjct.SendMessage(onMovementBeginFunction, this);
		}else{
			SendMessageUpwards(onMovementBeginFunction, this);
		}
	}
	
	public string onMovementEndFunction = "onMoveEnd";
	void sendMovementEndMessage()
	{
		if(onMovementEndFunction.Length == 0)
		{
			return;
		}
		
		if(onHandleObjct){
			onHandleObjct.SendMessage(onMovementEndFunction, this);
		}else{
			SendMessageUpwards(onMovementEndFunction, this);
		}
	}
}
