/*
 * Intersects a plane with a ray and returns the world hit point. The ray comes from a given Ray,
 * the mouse position or a screen touch position, cast through Camera.main or a given camera.
 */
using UnityEngine;

public class PlaneUtil
{
	
	public static bool planeRaycast(Plane p,Ray r,out Vector3 point){
		float dist;
		// On a miss, point is zero, which is also a valid hit: a ray from (0,10,0) pointing down
		// onto the plane y=0 gives dist 10 and point (0,0,0), so callers must check the returned
		// bool.
		bool b=p.Raycast(r,out dist);
		if(b){
			point=r.GetPoint(dist);
		}else{
			point=Vector3.zero;
		}
		return b;
	}
	
	public static bool planeRaycastByMouse(Plane p,out Vector3 point){
		// Camera.main is null without a camera tagged MainCamera; the overloads that take c avoid
		// that dependency.
		Ray r=Camera.main.ScreenPointToRay(Input.mousePosition);
		float dist;
		bool b=p.Raycast(r,out dist);
		if(b){
			point=r.GetPoint(dist);
		}else{
			point=Vector3.zero;
		}
		return b;
	}

	public static bool planeRaycastByMouse(Plane p,Camera c, out Vector3 point){
		Ray r=c.ScreenPointToRay(Input.mousePosition);
		float dist;
		bool b=p.Raycast(r,out dist);
		if(b){
			point=r.GetPoint(dist);
		}else{
			point=Vector3.zero;
		}
		return b;
	}
	
	public static bool planeRaycastByTouch(Plane p,Vector3 touchPos,out Vector3 point){
		Ray r=Camera.main.ScreenPointToRay(touchPos);
		float dist;
		bool b=p.Raycast(r,out dist);
		if(b){
			point=r.GetPoint(dist);
		}else{
			point=Vector3.zero;
		}
		return b;
	}

	public static bool planeRaycastByTouch(Plane p,Camera c,Vector3 touchPos, out Vector3 point){
		Ray r=c.ScreenPointToRay(touchPos);
		float dist;
		bool b=p.Raycast(r,out dist);
		if(b){
			point=r.GetPoint(dist);
		}else{
			point=Vector3.zero;
		}
		return b;
	}
}
