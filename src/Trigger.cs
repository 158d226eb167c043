/*
 * Generic enter, exit and stay hooks for subclasses; onStay defaults to false.
 */
using UnityEngine;

public class Trigger<TActor> : MonoBehaviour {
	public virtual void onEnter(TActor a) { }

	public virtual void onExit(TActor a) { }

	public virtual bool onStay(TActor a) { return false; }
}
