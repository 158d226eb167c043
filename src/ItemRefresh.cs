/*
 * Item whose use calls AnimalBuilder.singleton.refresh after one count is spent.
 */
using UnityEngine;

public class ItemRefresh : Item {

	protected override void use(){
                AnimalBuilder.singleton.refresh();
	}

}
