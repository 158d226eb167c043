/*
 * Central game-state singleton: it owns the shared Tweener and a scratch temp container, drives
 * the tweener with a scaled delta each frame while playing, and moves between idle, playing and
 * paused states. Each state change sends onPlay, onPause, onResume or onQuit to every listener
 * object via SendMessage. The static str names the current screen so the Android back key can be
 * routed to the matching UI handler. Awake must run before anything reads App.singleton or
 * App.tweener.
 */
using UnityEngine;
using System.Collections.Generic;

public class App : MonoBehaviour {
	protected static Tweener _tweener = null;

	protected static App _singleton = null;
	public static App singleton { get { return _singleton; } }

	public static Tweener tweener { get { return _tweener; } }

	public Transform temp = null;
	public float _timeScale;

	/// <summary>
	/// A second App throws here, keeping the singleton and its tweener unique.
	/// </summary>
	protected void Awake() {
		if (_singleton != null) { throw new System.Exception(); }
		_singleton = this;

		if (_tweener != null) { throw new System.Exception(); }
		_tweener = new Tweener();

		if (temp == null) {
			GameObject tempGo = GameObject.Find("temp");
			if (tempGo != null) {
				temp = GameObject.Find("temp").transform;
			} else {
				temp = new GameObject("temp").transform;
			}
		}

		// With no listeners configured, the App's own object receives the state messages.
		if (listeners.Count == 0) {
			listeners.Add(this.gameObject);
		}
		str = "start";

	}

	public void cleanTemp() {
		GO.destroyChildren(temp);
	}

	public static float timeScale__ {
		get { return _singleton._timeScale; }
		set { _singleton._timeScale = value; }
	}

	public float timeScale {
		get { return _timeScale; }
		set { _timeScale = value; }
	}


	public static float deltaTime = 0;

	public static string str;

	/// <summary>
	/// Tweens advance only in the Playing state with a positive scaled delta, so pause (scale 0)
	/// freezes them; e.g. 0.016 s at scale 1 updates by 0.016.
	/// </summary>
	protected void Update() {
		if (isPlaying) {
			deltaTime =  Time.deltaTime * _timeScale;
			if (deltaTime > 0) {
				_tweener.update(deltaTime);
			}
		}

		if (Application.platform == RuntimePlatform.Android
		    && Input.GetKeyDown(KeyCode.Escape)) {
			// Each screen name maps to one UI handler; "start" quits the app and unknown names do
			// nothing.
			switch (str) {
			case "start": 
				Application.Quit();
				break;
			case "scene":
				Zoo6UI.singleton.SendMessage("on_SceneBack");
				break;
			case "over":
				GameUI.singleton.SendMessage("on_BackMenu");
				break;
			case "shop2":
				Zoo6UI.singleton.SendMessage("on_Shop2Back");
				break;
			case "shop0":
				Zoo6UI.singleton.SendMessage("on_Shop0Back");
				break;
			case "shop1":
				Zoo6UI.singleton.SendMessage("on_Shop1Back");
				break;
			case "game":
				GameUI.singleton.SendMessage("on_Zoo4pause");
				break;
			case "pause":
				GameUI.singleton.SendMessage("on_gotoMenu");
				break;
			case "help":
				GameUI.singleton.SendMessage("on_No");
				break;
			case "chengjiu":
				GameUI.singleton.SendMessage("on_ChengJiuBack");
				break;
			case "board":
				GameUI.singleton.SendMessage("on_BoardBack");
				break;
			default:
				break;
			}
		}


	}

	enum STATE {
		DoNothing,
		Playing,
		Pausing
	}

	public bool isPlaying {
		get { return _state == STATE.Playing; }
	}

	public bool isPause {
		get { return _state == STATE.Pausing; }
	}

	public bool isDoNothing {
		get { return _state == STATE.DoNothing; }
	}

	STATE _state = STATE.DoNothing;
	public List<GameObject> listeners;

	/// <summary>
	/// Allowed only from the idle state; resets the scale to 1.
	/// </summary>
	public void play() {
		if (_state == STATE.Playing) {
			throw new System.Exception("_state == STATE.Playing");
		}
		if (_state == STATE.Pausing) {
			throw new System.Exception("_state == STATE.Pausing");
		}
		_state = STATE.Playing;
		_timeScale = 1;
		
		foreach (GameObject go in listeners) {
			go.SendMessage("onPlay", this);
		}
	}
	
	/// <summary>
	/// Allowed only while Playing; zero scale stops tween updates and the audio listener is paused.
	/// </summary>
	public void pause() {
		if (_state == STATE.Pausing) {
			throw new System.Exception("_state == STATE.Pausing");
		}
		if (_state == STATE.DoNothing) {
			throw new System.Exception("_state == STATE.DoNothing");
		}
		_state = STATE.Pausing;
		_timeScale = 0;
		AudioListener.pause = true;
		
		foreach (GameObject go in listeners) {
			go.SendMessage("onPause", this);
		}
	}
	
	public void resume() {
		if (_state == STATE.DoNothing) {
			throw new System.Exception("_state == STATE.DoNothing");
		}
		if (_state == STATE.Playing) {
			throw new System.Exception("_state == STATE.Playing");
		}
		_state = STATE.Playing;
		_timeScale = 1;
		AudioListener.pause = false;
		
		foreach (GameObject go in listeners) {
			go.SendMessage("onResume", this);
		}
	}
	
	/// <summary>
	/// Because quit accepts only the paused state, restart works only while paused.
	/// </summary>
	public void restart() {
		quit();
		play();
	}

	/// <summary>
	/// Allowed only from Pausing; returns to idle with scale 1 and audio resumed.
	/// </summary>
	public void quit() {
		if (_state == STATE.DoNothing) {
			throw new System.Exception("_state == STATE.DoNothing");
		}
		if (_state == STATE.Playing) {
			throw new System.Exception("_state == STATE.Playing");
		}
		_state = STATE.DoNothing;
		_timeScale = 1;
		AudioListener.pause = false;
		
		foreach (GameObject go in listeners) {
			go.SendMessage("onQuit", this);
		}
	}
}
