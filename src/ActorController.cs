/*
 * Enables or disables a controller together with the Actor on its object.
 */
using UnityEngine;

public class ActorController : MonoBehaviour {
	public virtual void install(bool v) {
		enabled = v;
		GetComponent<Actor>().enabled = v; 
	}
}
