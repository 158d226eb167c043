/*
 * Draws an account text field and, below it, a masked password field, each limited to 32
 * characters, and moves focus between them on Enter. OnGUI and LateUpdate share the counter curr:
 * OnGUI focuses the account field at 0 and the password field at 2, while LateUpdate advances curr
 * on each Enter or Return and calls onEnterKeyHandle only at 3.
 */
using UnityEngine;

public class AccountPasswordField : TextField 
{
    public float offset = 0.05f;
    public string passwordText = string.Empty;
    private int curr = 0;

    protected void onTouchUpAsButton(Touch touch)
    {
    }

    private void OnGUI()
    {
        if (!enabled) return;

        Rect rect = getRect();
        //InputField
        GUI.SetNextControlName("account");
        editText = GUI.TextField(rect, editText, 32, UIManager.singleton.guiSkin.textField);

        // The password field is placed lower by offset times the camera's pixel height, so 0.05 on
        // a 600-pixel screen moves it down 30 pixels.
        rect.y += offset * Camera.main.pixelHeight;
        //PasswordField
        GUI.SetNextControlName("password");
        passwordText = GUI.PasswordField(rect, passwordText, "*"[0], 32, UIManager.singleton.guiSkin.textField);

        if (curr == 0)
        {
            GUI.FocusControl("account");
            curr++;
        }
        else if (curr == 2)
        {
            GUI.FocusControl("password");
            curr++;
        }        
    }

    private void LateUpdate()
    {
        if (!enabled) return;
       
        char strChar;
       
        string inputString = Input.inputString;
       
        for(int i=0; i<inputString.Length; i++)
        {
            strChar = inputString[i];
       
            if(strChar == "\n"[0] || strChar =="\r"[0])
            {
                if (curr == 3)
                    onEnterKeyHandle();
                
                curr++;
                // Wrapping at 5 means the third Enter sends focus back to the account field.
                if (curr >= 5)
                    curr = 0;
            }
       }
    }
	
	//override func: onEnterKeyHandle
	public override void onEnterKeyHandle()
	{
		if(onEnterKeyFunction.Length == 0)
			return;
			
		// The assigned handler gets the message only when the account text is non-empty; otherwise
		// it goes up the parent chain.
		if(onHandleObjct && editText.Length > 0)
		    onHandleObjct.SendMessage(onEnterKeyFunction, this);  //call message
		else
			SendMessageUpwards(onEnterKeyFunction, this);  //call message
	}
}
