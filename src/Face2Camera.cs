using UnityEngine;

//Put to a 2-d billboard, .so can not be 3-d characters.
public class Face2Camera : MonoBehaviour {
	/// <summary>
	/// Copies the camera's forward every frame, so it stays parallel to the camera rather than
	/// pointing at it.
	/// </summary>
	void Update(){
		transform.forward = Camera.main.transform.forward;
	}
}
