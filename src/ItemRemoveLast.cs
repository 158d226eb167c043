/*
 * Item whose use calls AnimalBuilder.singleton.removeLast after one count is spent.
 */
using UnityEngine;

public class ItemRemoveLast : Item {

	protected override void use(){
	AnimalBuilder.singleton.removeLast ();

	}

}
