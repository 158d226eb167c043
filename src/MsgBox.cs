/*
 * Shows a message box with two labelled answers and reports which one was clicked. showMsgBox sets
 * the texts and tweens the box into place in front of the UI camera. onClickYes or onClickNO sends
 * the chosen label's text to onHandleObjct or up the hierarchy, then hide slides the box away and
 * destroys it.
 */
using UnityEngine;

public class MsgBox: MonoBehaviour {
	public TextMesh msgTextMesh;
	public MonoBehaviour onHandleObjct;
	public string onMsgBoxClickFunction = "onMsgBoxClickFunction";

	public MsgBox showMsgBox(string msg)
	{
		return showMsgBox(msg, "确定", "取消");
	}
	
	
	public MsgBox showMsgBox(string msg, string yes, string no)
	{
		print ("ShowMsgBox:"+msg + Time.time);
		
		this.msgTextMesh.text = msg;
		this.transform.Find("YES").GetComponent<TextMesh>().text = yes;
		this.transform.Find("NO").GetComponent<TextMesh>().text = no;

		Tween tween = new Tween(transform, 0.5f, 0, Equations.outCubic);
		// The rest point is 10 units along the camera's forward. The box starts 50 units above it
		// in world y and eases in over 0.5 seconds.
		Vector3 cameraPos = UIManager.singleton.UICamera.transform.position;
		Vector3 cameraDir = UIManager.singleton.UICamera.transform.forward;
		cameraDir.Scale(new Vector3(10,10,10));
		cameraPos += cameraDir;
		tween.fromTo("position",cameraPos + new Vector3(0,50,0), cameraPos);
		UIManager.tweener.addTweenRemoveLast(tween);
		
		return this;
	}
	
	private void onClickNO()
	{
		if(onMsgBoxClickFunction.Length == 0)
		{
			return;
		}
		
		// The function name is cleared before sending, so later clicks on either button return
		// early and only one answer goes out for this box.
		string tmpT = onMsgBoxClickFunction;
		onMsgBoxClickFunction = string.Empty;
		
		string retValue = transform.Find("NO").GetComponent<TextMesh>().text;
		if(onHandleObjct){
			onHandleObjct.SendMessage(tmpT, retValue);
		}else{
			SendMessageUpwards(tmpT, retValue, SendMessageOptions.DontRequireReceiver);
		}
		hide();
	}
	
	private void onClickYes()
	{
		if(onMsgBoxClickFunction.Length == 0)
		{
			return;
		}
		string tmpT = onMsgBoxClickFunction;
		onMsgBoxClickFunction = string.Empty;
		
		string retValue = transform.Find("YES").GetComponent<TextMesh>().text;
		if(onHandleObjct){
			onHandleObjct.SendMessage(tmpT, retValue);
		}else{
			SendMessageUpwards(tmpT, retValue, SendMessageOptions.DontRequireReceiver);
		}
		hide();
	}
	
	void hide()
	{
		Tween tween = new Tween(transform, 0.5f, 0, Equations.outCubic);
		Vector3 cameraPos = UIManager.singleton.UICamera.transform.position;
		Vector3 cameraDir = UIManager.singleton.UICamera.transform.forward;
		cameraDir.Scale(new Vector3(10,10,10));
		cameraPos += cameraDir;
		
		// The reverse of the opening slide; the object is destroyed only after the tween
		// completes.
		tween.fromTo("position",cameraPos, cameraPos + new Vector3(0,50,0));
		tween.onComplete = ()=>{
			Destroy(gameObject);
		};
		UIManager.tweener.addTweenRemoveLast(tween);
	}
}
