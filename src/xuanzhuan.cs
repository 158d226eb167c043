/*
 * Spins the object one degree about its local z axis every fixed step.
 */
using UnityEngine;

public class xuanzhuan : MonoBehaviour {

	void FixedUpdate ()
		{
			transform.Rotate(new Vector3(0,0,1));
		}
}
