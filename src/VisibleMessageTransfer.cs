using UnityEngine;

public class VisibleMessageTransfer : MonoBehaviour {
	public Transform targer;
	public bool setTheSamePosition = true;
	/// <summary>
	/// Moves targer onto this position only when showing, and only after the visibility change.
	/// </summary>
	public void onVisible(bool value){
		GO.visible(targer, value);
		//note:for better ux, it should be the same position.
		if(setTheSamePosition && value){
			targer.transform.position = transform.position;
		}
	}
}
