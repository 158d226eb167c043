/*
 * Keeps an actor's hit points and team, turns damage into hurt and death callbacks, and on death
 * lets the linked RigidbodyActor free its parts before timed removal.
 */
using UnityEngine;

public class Actor : MonoBehaviour {
	public int teamId;
	public RigidbodyActor rbActor;

	public int hp = 100;

	public static float destroyTime = 1;

	/// <summary>
	/// Damage is truncated (12.9 takes 12) and ignored once dead, so onDead runs once.
	/// </summary>
	public void hurt(float v) {
		if (hp <= 0) { return; }
		int deltaHp = (int)v;
		hp -= deltaHp;
		onHurt(deltaHp);
		if (hp <= 0) { onDead(); }
	}

	public void dead() {
		if (hp > 0) {
			onHurt(hp);
			hp = 0;
			onDead();
		} else { throw new System.Exception("Actor.hp < 0"); }
	}

	public virtual bool hit(Vector3 force, Vector3 hitPoint, Rigidbody rb) {
		if (rbActor != null) { return rbActor.onHit(force, hitPoint, rb); }
		return true;
	}

	protected virtual void onHurt(int v) { }

	protected virtual void onDead() {
		if (rbActor != null) { rbActor.onDead(); }
		if (destroyTime >= 0) { Invoke("destroy", destroyTime); }
	}

	public virtual void destroy() {
		if (rbActor != null) { rbActor.destroy(); }
		GO.destroyGO(gameObject);
	}
}
