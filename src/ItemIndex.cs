/*
 * Stores an item's column and row, which ItemsWin3d uses to place, look up and name it.
 */
using UnityEngine;

public class ItemIndex : MonoBehaviour {
	public int xIndex;
	public int yIndex;
}
