/*
 * Holds the single scene-wide UI manager and a shared Tweener, both set in Awake and read through
 * static properties. Update advances the Tweener by real elapsed time and routes Enter keys to
 * text fields. The play methods reuse the required AudioSource, so starting a new clip cuts off
 * the one already playing.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class UIManager : MonoBehaviour {

	static Tweener _tweener;
   public Camera UICamera;
   public GameObject UIRoot;
   
   	public GUISkin guiSkin;
	public TextField hotField;

	/// <summary>
	/// The message box.
	/// </summary>
	public MsgBox msgBoxPrefab;
	
	static UIManager _singleton = null;
	public static UIManager singleton{
		get{return _singleton;}
	}
	
	public static Tweener tweener{
		get{return _tweener;}
	}
	
	void Awake(){
		// A second instance throws here, which keeps the singleton and the tweener tied to one
		// object.
		if(_singleton != null){
			throw new System.Exception();
		}
		_singleton = this;
		
		if(_tweener != null){
			throw new System.Exception();
		}
		_tweener = new Tweener();
		
		// Camera lookup order is this object's Camera, then Camera.main; if neither is found,
		// Awake throws.
		if(UICamera == null){
			UICamera = GetComponent<Camera>();	
		}
		if(UICamera == null){
			UICamera = Camera.main;	
		}
		if(UICamera == null){
			throw new System.Exception();
		}
	}
	
	/// <summary>
	/// Its the current text field, when input null, its will be got the focus.
	/// </summary>
	public TextField focusField{
		get;set;
	}
	
	public MsgBox createMsgBox(){
		return Object.Instantiate(msgBoxPrefab) as MsgBox;
	}
	
	float _lastTime = 0;
	void Update(){
		inputString();
		
		// Real time keeps tweens moving even when Time.timeScale is 0. Because _lastTime starts at
		// 0, the first delta is the whole time since startup.
		float t = Time.realtimeSinceStartup - _lastTime;
		_lastTime = Time.realtimeSinceStartup;
		_tweener.update(t);
	}	

	/// <summary>
	/// Get the infomation from the softkeyboard.
	/// </summary>
	void inputString(){
		foreach(char inputChar in Input.inputString){
			// Enter on an enabled focused field fires its handler and clears focus; otherwise,
			// Enter gives focus to hotField if it is enabled.
			if(inputChar == '\n' || inputChar == '\r'){
				//input null to lost the focus.	
				if(focusField && focusField.enabled){
					focusField.onEnterKeyHandle();
					focusField = null;
				}
				else if(hotField){
					if(hotField && hotField.enabled)
					focusField = hotField;
				}
			}
		}
	}
	
	/// <summary>
	/// Only Editor for debug
	/// </summary>
	public bool _isDebug;
	/// <summary>
	/// True only when _isDebug is set and the game is running in the editor.
	/// </summary>
	public bool isDebug{
		get{return _isDebug && Application.isEditor;}
	}

	public AudioClip clickSound;
	public AudioClip victory;
	public AudioClip fail;
	public void playClickSound(){
		audio.clip = clickSound;
		audio.Play();
	}
	
	public void playSound2d(AudioClip s){
		audio.clip = s;
		audio.Play();	
	}
	
	public void playVictory(){
		audio.clip = victory;
		audio.loop = false;
		audio.Play();
	}
	
	public void playFail(){
		audio.clip = fail;
		audio.loop = false;
		audio.Play();	
	}
}
