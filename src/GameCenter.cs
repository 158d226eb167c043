/*
 * Signs in the local Social user at start if not already authenticated and logs the result.
 * GameCenterControll opens the leaderboard UI only for an authenticated user and otherwise just
 * logs.
 */
using UnityEngine;



public class GameCenter : MonoBehaviour {

	void Start () {
		if(!Social.localUser.authenticated)
			Social.localUser.Authenticate (ProcessAuthentication);
	}
	void Update () {
	
	}
	
	void ProcessAuthentication (bool success) {
		if (success) {
   			Debug.Log (" authenticate sucess localUser.Authenticate");
  		} else{
    		Debug.Log ("Failed to authenticate Social localUser.Authenticate");
		}
	}
	
	void GameCenterControll(){
		
		if (Social.localUser.authenticated) {
			Social.ShowLeaderboardUI();
		}else{
			Debug.Log ("no authenticated ");	
		}
	}
}
