/*
 * Item that swaps two animals. The first use opens a selection panel, and touches on the panel
 * come back through Message2Item as ItemTouchUp. The first hit marks animal A under the mask. A
 * second hit within radius swaps the two animals' parents and tweens them into each other's
 * places, and only then is a count spent.
 */
using UnityEngine;
using System;

public class ItemTransposition : Item
{
	private bool isUsing;
	private Transform animalA;
	private Transform animalB;
	private Transform mask {
		get { return transform.Find("mask"); }
	}
	public float radius = 5;

	private void Awake(){
		GO.visible (transform.Find("panel"),false);
		GO.visible (transform.Find("mask"),false);
		transform.Find("panel").gameObject.AddComponent<Message2Item>();
	}

	private void onVisible (bool v)
	{
		GO.visible (transform.Find("panel"),false);
		GO.visible (mask,false);
	}

	/// <summary>
	/// Unlike Item.onClick this throws when locked and spends nothing; the count drops only after a
	/// completed swap.
	/// </summary>
	protected override void onClick ()
	{
		if (App.singleton.isPlaying) {
			if (info.isLock) {
				throw new Exception ();
			}
			if (info.count > 0) {
				use ();
			} else {
			}
		}
	}

	protected override void use ()
	{
		// Each call toggles the panel and clears any half-made selection.
		isUsing = !isUsing;
		GO.visible (transform.Find("panel"), isUsing);
		animalA = null;
		animalB = null;
	}

	
	private void ItemTouchUp (Ray ray)
	{
		RaycastHit hit;
		// Casts up to 16 units against the animals' main rigidbody layer; the selected animal is
		// the hit collider's parent.
		if(Physics.Raycast(ray,out hit,16f,(int)Animal.info.mainRigidBodyLayerMask)){
			if(animalA == null ){
				animalA = hit.transform.parent;
				GO.visible(mask,true);
				mask.position = animalA.position;
			}else if(animalA != hit.transform){
				animalB = hit.transform.parent;
				// Picking the same animal, or one further than radius, moves the selection to it
				// instead of swapping.
				if(animalA == animalB || (animalA.position-animalB.position).magnitude>radius){
					animalA = animalB;
					animalB = null;
					mask.position = animalA.position;
				}else {
					Transform temp = animalA.parent; 
					animalA.parent = animalB.parent;
					animalB.parent = temp;
					new Tween(animalA,0.5f,0,Equations.outCubic).to("position",animalB.position).addToTweener(App.tweener);
					new Tween(animalB,0.5f,0,Equations.outCubic).to("position",animalA.position).addToTweener(App.tweener);
					GO.visible(mask,false);
					info.count --;
					updateItemCount();
					// Turns the panel back off, since isUsing is true at this point.
					use();
				}
			}
		}
	}
}
