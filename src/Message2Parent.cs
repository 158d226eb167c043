/*
 * Relays physics and touch events that Unity delivers to this object up to its parent object, so a
 * parent can react to hits on its child colliders. Each handler re-sends its own message name
 * unchanged. Physics events go out through SendMessage with their original argument, and touch
 * events go through GO.sendMessage together with this component.
 */
using UnityEngine;

public class Message2Parent : MonoBehaviour
{
	/// <summary>
	/// A parent must exist, because on a root object transform.parent is null and the relay throws.
	/// DontRequireReceiver lets the parent have no matching handler without raising an error.
	/// </summary>
	void OnTriggerEnter(Collider other){
		transform.parent.SendMessage("OnTriggerEnter",other,SendMessageOptions.DontRequireReceiver);
	}
	
	void OnTriggerExit(Collider other){
		transform.parent.SendMessage("OnTriggerExit",other,SendMessageOptions.DontRequireReceiver);
	}
	
	void OnTriggerStay(Collider other){
		transform.parent.SendMessage("OnTriggerStay",other,SendMessageOptions.DontRequireReceiver);
	}
	
	
	void OnCollisionEnter(Collision collision){
		transform.parent.SendMessage("OnCollisionEnter",collision,SendMessageOptions.DontRequireReceiver);
	}
	
	void OnCollisionExit(Collision collision){
		transform.parent.SendMessage("OnCollisionExit",collision,SendMessageOptions.DontRequireReceiver);
	}
	
	void OnCollisionStay(Collision collision){
		transform.parent.SendMessage("OnCollisionStay",collision,SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// These three handlers take no event data and pass this component instead, so the receiver
	/// sees which child relayed the event.
	/// </summary>
	void OnControllerColliderHit(){
		transform.parent.SendMessage("OnControllerColliderHit",this,SendMessageOptions.DontRequireReceiver);
	}
	
	void OnJointBreak(){
		transform.parent.SendMessage("OnJointBreak",this,SendMessageOptions.DontRequireReceiver);
	}
	
	void OnParticleCollision(){
		transform.parent.SendMessage("OnParticleCollision",this,SendMessageOptions.DontRequireReceiver);
	}
	
	void onTouchDown(Touch touch){
		GO.sendMessage(transform.parent,"onTouchDown",touch,this);
	}
	
	void onTouchMove(Touch touch){
		GO.sendMessage(transform.parent,"onTouchMove",touch,this);
	}
	
	void onTouchUpAsButton(Touch touch){
		GO.sendMessage(transform.parent,"onTouchUpAsButton",touch,this);
	}

	void onTouchUp(Touch touch){
		GO.sendMessage(transform.parent,"onTouchUp",touch,this);
	}

	void onTouchEnter(Touch touch){
		GO.sendMessage(transform.parent,"onTouchEnter",touch,this);
	}

	void onTouchExit(Touch touch){
		GO.sendMessage(transform.parent,"onTouchExit",touch,this);
	}
	
}
