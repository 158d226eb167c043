/*
 * Shows a scrolling window of showLine text items out of a longer list. Items are registered with
 * addItem, either from existing Item3d children in Start or as new objects made from itemPrefab.
 * The scrollValue setter does all the layout: it picks the start row from the slider, moves
 * visible rows into place and hides the rest. find narrows the list to matching items, and item
 * clicks come back through handleClick.
 */
using UnityEngine;
using System.Collections.Generic;

public class List3d : Scroll {
	private int _startLine;
	
	public GameObject itemPrefab;
	public float itemSize = 0.2f;
	private List<Item3d> _items = new List<Item3d> ();
	private List<Item3d> _finds = new List<Item3d> ();
	public int showLine = 8;
	public MonoBehaviour onHandleObjct;
	public string onListItemClickFunction = "onListItemClick";

	
	// Use this for initialization
	void Start () {
		// Items are registered without layout, and scrollValue is assigned once at the end so
		// everything is placed in one pass. With no children, 30 generated entries are added
		// instead.
		Item3d []items = GetComponentsInChildren<Item3d>();
		if(items.Length > 0)
		{
			foreach(Item3d item in items)
			{
				addItem(item, false);
			}
		}else{
			for (int i = 0; i < 20; ++i) {
				addItem(name+i, false);
			}
			for (int i = 0; i < 10; ++i) {
				addItem("好友"+i, false);
			}
		}
		
		scrollValue = _sliderValue;
	}
	
	public void find(string text)
	{
		
		print ("Find"+text);
		_finds.Clear();
		// Empty text leaves _finds empty, so the setter falls back to the full list. If nothing
		// matches, _finds is also empty and the full list comes back. Non-matching items are
		// hidden here because the setter only touches the items of the list it is using.
		if(text.Length > 0)
		{
			foreach(Item3d item in _items) {
				if(item.text.Contains(text)){
					_finds.Add(item);
				}else{
					item.setItemVisible(false, FaceState.FaceOut);
				}
			}
		}
		
		scrollValue = _sliderValue;
	}
	
	public void onFind(TextField tf)
	{
		find(tf.editText);
	}
	
	
	public Item3d addItem(string text, bool updataPos)
	{
		GameObject item = Instantiate(itemPrefab) as GameObject;
		item.transform.parent = transform;
		item.transform.localPosition = new Vector3(0,0,0);
		
		// The prefab instance gets a new Item3d, whose text setter fills a TextMesh only if the
		// prefab has one.
		Item3d item3d = item.AddComponent<Item3d>();
		item3d.text = text;
		return addItem(item3d, updataPos);
	}
	

	
	public Item3d addItem(Item3d item, bool updataPos)
	{
		_items.Add(item);
		
		if(updataPos)
			scrollValue = _sliderValue;
		
		return item;
	}
	
	public object removeItem(object text_or_userData){
		
		// Matches by text when given a string, otherwise by reference equality on userData. Only
		// the first match is removed, and its userData is returned. Throws when nothing matches,
		// and no relayout is done here.
		if(text_or_userData is string)
		{
			for (int i = 0; i <_items.Count; ++i) {
				Item3d item_temp = _items[i];
				if(item_temp.text == (string)text_or_userData) 
				{
					_items.RemoveAt(i);
					_finds.Remove(item_temp);
					
					object retValue = item_temp.userData;
					
					DestroyObject(item_temp.gameObject);
					return retValue;
				}
			}
		}else{
			for (int i = 0; i <_items.Count; ++i) {
				Item3d item_temp = _items[i];
				if(item_temp.userData == text_or_userData) 
				{
					_items.RemoveAt(i);
					_finds.Remove(item_temp);
					
					object retValue = item_temp.userData;
					
					DestroyObject(item_temp.gameObject);
					return retValue;
				}
			}
		}

		
		throw new System.Exception("cannot find "+text_or_userData +"in List3d:"+name);
	}
	
	public void clearAllItems()
	{
		foreach (Item3d item in _items) {
			DestroyObject(item.gameObject);
		}
		_items.Clear();
		_finds.Clear();
	}
	
	public override float scrollValue { 
		get { return _sliderValue;}
		set {
			_sliderValue = value;
			// The value is clamped to the range 0 to 1 before use.
			if(_sliderValue > 1) _sliderValue = 1;
			if(_sliderValue < 0) _sliderValue = 0;
			
			List<Item3d> items = _items;
			if(_finds.Count > 0){
				items = _finds;
			}
			
			// Start row is slider times the rows beyond the window: 0.5 with 30 items and 8 shown
			// gives 11. With fewer items than showLine it is held at zero, and every row is
			// shown.
			_startLine = (int)(_sliderValue * Mathf.Max(0, items.Count - showLine));
			
			
			// Rows before the window fade out with the left/top state and rows after it with the
			// right/bottom state, so an animation can pick a direction.
			for(int i=0; i<_startLine; ++i)
			{
				if(i >= items.Count) return;
				items[i].setItemVisible(false, FaceState.FaceOut_Left_Top);
				
			}
			for(int i=_startLine; i< _startLine+showLine; ++i)
			{
				if(i >= items.Count) return;
				Item3d item = items[i];
				items[i].setItemVisible(true, FaceState.FaceIn);
				
				// With _XorY true, rows stack downward in y; otherwise they go rightward in x,
				// each itemSize from the window's first row. For example, row 13 with start row 11
				// and itemSize 0.2 goes to (0, -0.4, 0).
				if(_XorY)
				{
					item.move(new Vector3(0,-itemSize * (i-_startLine),0));
				}else{
					item.move(new Vector3(itemSize * (i-_startLine),0,0));
				}
			}
			for(int i=_startLine+showLine; i<items.Count; ++i)
			{
				if(i >= items.Count) return;
				items[i].setItemVisible(false, FaceState.FaceOut_Right_Botton);
			}
		}
 	} 
	
	public void handleClick(Item3d item)
	{
		// Clicks are ignored while draging is set. An empty function name turns the callback off;
		// otherwise the message goes to onHandleObjct or, when that is not set, up the hierarchy.
		if(draging)
			return;
		
		if(onListItemClickFunction.Length == 0)
		{
			return;
		}
		
		if(onHandleObjct){
					onHandleObjct.SendMessage(onListItemClickFunction, item);
		}else{
			SendMessageUpwards(onListItemClickFunction, item);
		}
	}
}
