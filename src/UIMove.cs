using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Maagement the UI's transform.
/// </summary>
public class UIMove : MonoBehaviour {
	/// <summary>
	/// Specify the state when show or hide UI.
	/// </summary>
	public enum VisibleState{
		ShowInStart,
		HideInComplete,
		AutoDestroy,
	}

	/// <summary>
	/// The position's list, use "index to indicate some positions"
	/// </summary>
	public List<Vector3> posList = new List<Vector3>();
	
	/// <summary>
	/// Set to -1 if no need AutoSet.
	/// </summary>
	public int autoSetPosInAwake = -1;
	
	/// <summary>
	/// In Awake, set the visible.
	/// </summary>
	public enum VisibleStateInAwake{
		None,
		Show,
		Hide,
	}
	public VisibleStateInAwake visibleStateInAwake;

   /// <summary>
   /// When autoSetPosInAwake is non-negative it must be a valid posList index. Visibility is
   /// applied after the position.
   /// </summary>
   void Awake(){
		if(autoSetPosInAwake >= 0){
			set(autoSetPosInAwake);	
		}
		
		if(visibleStateInAwake == VisibleStateInAwake.Show){
			GO.visible(this, true);
		}
		else if(visibleStateInAwake == VisibleStateInAwake.Hide){
			GO.visible(this, false);
		}
	}
	
	/// <summary>
	/// Set UI to designate posistion.
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	public UIMove set (int index) {
		// Throws if index is outside posList.
		transform.localPosition = posList[index];
		return this;
	}

	// Move
	
	/// <summary>
	/// Moves to the first position if back, otherwise to the second one.
	/// </summary>
	/// <param name='back'>
	/// Back.
	/// </param>
	public Tween move(bool back){
		// Needs at least two entries in posList: back goes to index 0, otherwise to index 1.
		Tween t = new Tween(transform);
		if(back){
			t.to("localPosition", posList[0]);	
		}
		else{
			t.to("localPosition", posList[1]);
		}

		// The tween is registered under this object's name, so objects sharing a name share that
		// key.
		UIManager.tweener.addTweenRemoveLast(name, t);
		return t;
	}
	
	/// <summary>
	/// Moves to.
	/// </summary>
	/// <returns>
	/// The to.
	/// </returns>
	/// <param name='toPosIndex'>
	/// To position index.
	/// </param>
	public Tween move(int toPosIndex){
		Tween t = new Tween(transform);
		t.to("localPosition", posList[toPosIndex]);	
		UIManager.tweener.addTweenRemoveLast(name, t);
		return t;
	}
	
	/// <summary>
	/// Position From to...
	/// </summary>
	/// <param name='fromPosIndex'>
	/// From position index.
	/// </param>
	/// <param name='toPosIndex'>
	/// To position index.
	/// </param>
	public Tween move(int fromPosIndex, int toPosIndex){
		Tween t = new Tween(transform);
		// The start point comes from posList, not from the current position.
		t.fromTo("localPosition", posList[fromPosIndex], posList[toPosIndex]);	
		UIManager.tweener.addTweenRemoveLast(name, t);
		return t;
	}
	
	//2 visible state of the move in some callbacks
	public Tween move(bool back, VisibleState s){
		Tween t = move(back);
		initVisibleState(t, s);
		return t;
	}
	public Tween move(int toPosIndex, VisibleState s){
		Tween t = move(toPosIndex);
		initVisibleState(t, s);
		return t;		
	}
	public Tween move(int fromPosIndex, int toPosIndex, VisibleState s){
		Tween t = move(fromPosIndex, toPosIndex);	
		initVisibleState(t, s);
		return t;
	}
	
	/// <summary>
	/// Assigning onStart or onComplete replaces any handler set earlier on this tween. AutoDestroy
	/// falls to default, so it hides on complete like HideInComplete.
	/// </summary>
	void initVisibleState(Tween t, VisibleState s){
		switch(s){
		case VisibleState.ShowInStart:
			t.onStart = () => {
				GO.visible(transform, true);	
			};
			break;
		case VisibleState.HideInComplete:
		default:
			t.onComplete = () => {
				GO.visible(transform, false);
			};
			break;
		}
	}
	// End Move
}
