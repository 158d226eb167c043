/*
 * Each frame checks Camera.main's pixel size. On a change, it sets the child Main Camera's
 * orthographic size and passes the new size to GO.dispatchMessageToChildren as onWinWHChange.
 */
using UnityEngine;

public class WinWHChingeMsg : MonoBehaviour{
	float originalPixelWidth = 0;
	float originalPixelHeight = 0;
	void Start(){
		Update();
	}
	
	void Update(){
		if(originalPixelWidth != Camera.main.pixelWidth || originalPixelHeight != Camera.main.pixelHeight){
			originalPixelWidth = Camera.main.pixelWidth;
			originalPixelHeight = Camera.main.pixelHeight;			
			// 3:4 or 2:3 screens get 7; for example, 768x1024 gives 256 on both sides.
			if(originalPixelWidth / 3f == originalPixelHeight / 4f || originalPixelWidth / 2f == originalPixelHeight / 3f){
				transform.Find("Main Camera").camera.orthographicSize = 7;	//default is 5
			}
			else{
				transform.Find("Main Camera").camera.orthographicSize = 8.5f;	//default is 5
			}
			GO.dispatchMessageToChildren(transform, "onWinWHChange", originalPixelWidth, originalPixelHeight);
		}
	}
}
