/*
 * Item whose use calls Pike.singleton.removeTop after one count is spent.
 */
using UnityEngine;

public class ItemRemoveTop : Item {

	protected override void use(){
	Pike.singleton.removeTop ();
	}

}
