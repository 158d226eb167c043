/*
 * Relays physics and touch events from this object to the game object of a chosen target
 * component, so the object that handles them need not be its parent. Each handler re-sends its
 * message name unchanged. Physics events carry their original argument, and touch events go
 * through GO.sendMessage with this component.
 */
using UnityEngine;

public class Message2Target : MonoBehaviour
{
	/// <summary>
	/// Must be assigned before any event arrives, because a null target makes every relay throw.
	/// SendMessage reaches every script on the target's game object, not just this component.
	/// </summary>
	public MonoBehaviour target;
	
	public void OnTriggerEnter(Collider other){
		target.SendMessage("OnTriggerEnter",other,SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnTriggerExit(Collider other){
		target.SendMessage("OnTriggerExit",other,SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnTriggerStay(Collider other){
		target.SendMessage("OnTriggerStay",other,SendMessageOptions.DontRequireReceiver);
	}
	
	
	public void OnCollisionEnter(Collision collision){
		target.SendMessage("OnCollisionEnter",collision,SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnCollisionExit(Collision collision){
		target.SendMessage("OnCollisionExit",collision,SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnCollisionStay(Collision collision){
		target.SendMessage("OnCollisionStay",collision,SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// As in the parent relay, these three pass this component as the argument rather than event
	/// data.
	/// </summary>
	public void OnControllerColliderHit(){
		target.SendMessage("OnControllerColliderHit",this,SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnJointBreak(){
		target.SendMessage("OnJointBreak",this,SendMessageOptions.DontRequireReceiver);
	}
	
	public void OnParticleCollision(){
		target.SendMessage("OnParticleCollision",this,SendMessageOptions.DontRequireReceiver);
	}

	void onTouchDown(Touch touch){
		GO.sendMessage(target,"onTouchDown",touch,this);
	}
	
	void onTouchMove(Touch touch){
		GO.sendMessage(target,"onTouchMove",touch,this);
	}
	
	void onTouchUpAsButton(Touch touch){
		GO.sendMessage(target,"onTouchUpAsButton",touch,this);
	}

	void onTouchUp(Touch touch){
		GO.sendMessage(target,"onTouchUp",touch,this);
	}

	void onTouchEnter(Touch touch){
		GO.sendMessage(target,"onTouchEnter",touch,this);
	}

	void onTouchExit(Touch touch){
		GO.sendMessage(target,"onTouchExit",touch,this);
	}
	
}
