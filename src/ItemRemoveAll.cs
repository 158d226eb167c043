/*
 * Item whose use calls Pike.singleton.removeAll after one count is spent.
 */
using UnityEngine;

public class ItemRemoveAll : Item
{
	
	protected override void use ()
	{
		Pike.singleton.removeAll ();
	}

}
