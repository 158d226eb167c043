/*
 * Draws four immediate-mode text fields for a registration form, two plain and two masked with a
 * star, stacked downward from this object's position as seen by the UI camera. getRect turns that
 * position into viewport space and scales rect, given as fractions of the screen, into GUI pixels,
 * flipping y because GUI coordinates grow downward.
 */
using UnityEngine;

public class RegisterField : MonoBehaviour {
	public float offset=0.05f;

	public string usernameText = string.Empty;
	public string actornameText = string.Empty;
	public string passwordText = string.Empty;
	public string passwordOKText = string.Empty;
	
	public Rect rect= new Rect(-0.1f,-0.02f,0.2f, 0.04f);
	
	protected Rect getRect()
	{
		Vector3 viewportPos = UIManager.singleton.UICamera.WorldToViewportPoint(transform.position);
		float width = Camera.main.pixelWidth;
		float height = Camera.main.pixelHeight;
		return new Rect((viewportPos.x + rect.x) * width, 
		                (1 - viewportPos.y + rect.y) * height,
		                rect.width * width,
		                rect.height * height
		                );
	}
	
	void OnGUI()
	{
		if(!enabled)
		{
			return;
		}
		
		Rect rect = getRect();
		
		usernameText = 		GUI.TextField	(rect, usernameText, 	25, 	UIManager.singleton.guiSkin.textField);
		// Each field sits offset times the screen height below the one before. With offset 0.05 on
		// a 600-pixel screen, that is 30 pixels.
		rect.y += offset * Camera.main.pixelHeight;
		
		actornameText = 	GUI.TextField	(rect, actornameText, 	25, 	UIManager.singleton.guiSkin.textField);
		rect.y += offset * Camera.main.pixelHeight;		
		
		passwordText = GUI.PasswordField	(rect, passwordText,"*"[0], 25, 	UIManager.singleton.guiSkin.textField);
		rect.y += offset * Camera.main.pixelHeight;
		
		passwordOKText = GUI.PasswordField	(rect, passwordOKText,"*"[0], 25, 	UIManager.singleton.guiSkin.textField);
	}

	
}
