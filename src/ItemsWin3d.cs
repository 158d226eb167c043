/*
 * Places children on a grid, each at its ItemIndex column times offset.x and row times offset.y,
 * and editor context-menu commands can re-run the layout or rename items after their indices.
 * updateItemsBar detaches every child first, so each re-added item is checked only against those
 * already placed.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemsWin3d : MonoBehaviour {
	public Vector3 offset;

	[ContextMenu("update items position")]
	public void updateItemsBar()
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform child in transform)
		{
			list.Add(child);
		}
		
		foreach(Transform child in list)
		{
			child.parent = null;
		}
		
		foreach(Transform child in list)
		{
			addItem(child);
		}
	}
	
	[ContextMenu("update items name")]
	public void updateItemsName()
	{
		ItemIndex []items =  GetComponentsInChildren<ItemIndex>();
		foreach(ItemIndex item in items)
		{
			// Names take the form column, x, row, such as 2x1.
			item.name = item.xIndex +"x"+item.yIndex;
		}
	}
	
	private void addItem(Transform item, int x_index, int y_index)
	{
		item.parent = transform;
		
		Vector3 oldPos = item.localPosition;
		// z is set to 0. For example, offset (0.3, 0.2) with indices 2 and 1 gives (0.6, 0.2, 0).
		item.localPosition = new Vector3(offset.x * x_index,offset.y * y_index);
		
		item.SendMessage("onPositionChange", oldPos, SendMessageOptions.DontRequireReceiver);
	}
	
	public void addItem(Transform item)
	{
		int x_index = 0;
		int y_index = 0;
		
		ItemIndex ii = item.GetComponent<ItemIndex>();
		if(ii==null){
			ii = item.gameObject.AddComponent<ItemIndex>();
		}
		x_index = ii.xIndex;
		y_index = ii.yIndex;
		
		// An item whose indices are already taken is only reparented, keeping its world position,
		// and a warning names it.
		if(getItem(x_index,y_index) != null)
		{
			Debug.LogWarning("getItem(index) != null, has the same item index in this "
			                 +"ItemsWin3d. item.name=" + item.name, item);
			item.parent = transform;
			return;
		}
		
		
		addItem(item, x_index, y_index);
	}
	

	public Transform getItem(int x_index, int y_index)
	{
		ItemIndex []items = GetComponentsInChildren<ItemIndex>();
		foreach(ItemIndex item in items)
		{
			if(item.xIndex==x_index && item.yIndex == y_index)
			{
				return item.transform;
			}
		}
		return null;
	}
}
