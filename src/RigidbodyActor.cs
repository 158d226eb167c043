/*
 * Manages an actor's physics pieces: it registers with the Actor, keeps every child rigidbody
 * kinematic while alive, and on death frees the kinematic pieces into App's temp container as
 * falling debris that destroy later removes.
 */
using UnityEngine;

using Random = UnityEngine.Random;


public class RigidbodyActor : MonoBehaviour {
	public Rigidbody mainRigidBody;

	Rigidbody[] _rigidbodys;
	float downspeed = 2000;
	float Rospeed = 100000;

	/// <summary>
	/// Main body lookup order: the assigned field, a child named mainRigidBody, then this object's
	/// own rigidbody; none found throws.
	/// </summary>
	void Awake() {
		Actor actor = GetComponent<Actor>();
		if (actor == null) { throw new System.Exception(); }
		actor.rbActor = this;

		if (mainRigidBody == null) {
			Transform trans = transform.Find("mainRigidBody");
			if (trans != null) {
				mainRigidBody = trans.rigidbody;
			}
		}

		if (mainRigidBody == null) {
			mainRigidBody = transform.rigidbody;
		}
		if (mainRigidBody == null) {
			throw new System.Exception();
		}

		_rigidbodys = GetComponentsInChildren<Rigidbody>();
		foreach (Rigidbody rb in _rigidbodys) {
			rb.isKinematic = true;
		}
	}

	public Rigidbody[] rigidbodys { get { return _rigidbodys; } }

	/// <summary>
	/// Makes one random pick and returns null instead of retrying when it is the main body or its
	/// kinematic flag differs.
	/// </summary>
	public Rigidbody getRandomSubRigidbody(bool isKinematic) {
		Rigidbody rb = _rigidbodys[Random.Range(0, _rigidbodys.Length)];
		if (rb.isKinematic != isKinematic) {
			return null;
		}
		if (rb == mainRigidBody) {
			return null;
		}
		return rb;
	}

	public bool isKinematic { set { foreach (Rigidbody rb in _rigidbodys) { rb.isKinematic = value; } } }

	public virtual void onDead() {
		foreach (Rigidbody rb in _rigidbodys) {
			if (rb.isKinematic) {
				rb.transform.parent = App.singleton.temp;
				rb.isKinematic = false;
				rb.detectCollisions = false;
				rb.position = rb.position + new Vector3(Random.Range(-2f, 2f), Random.Range(0.5f, 1), 0);
				// Force and torque scale with the frame's deltaTime at death: at 60 fps about 2000
				// × 0.0167 ≈ 33 down; each piece needs a ConstantForce component.
				rb.constantForce.force = Vector3.down * downspeed * Time.deltaTime;
				rb.constantForce.relativeTorque = Vector3.down * Rospeed * Time.deltaTime;
			}
		}
	}

	public virtual bool onHit(Vector3 force, Vector3 point, Rigidbody rb) {
		if (rb == mainRigidBody) { return false; }
		return true;
	}

	/// <summary>
	/// Pieces were moved under temp on death, so they are removed here by their own objects rather
	/// than with this one.
	/// </summary>
	public virtual void destroy() {
		foreach (Rigidbody rb in _rigidbodys) {
			Object.Destroy(rb.gameObject);
		}
	}
}
