/*
 * Plays looping background music and single sounds through the one AudioSource on its object, so
 * starting any clip replaces whatever was playing.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class BackgroundSound : MonoBehaviour {
	protected static BackgroundSound _singleton = null;
	public static BackgroundSound singleton { get { return _singleton; } }

	public AudioClip	background0;
	public AudioClip	background1;
	public AudioClip	background2;
	public AudioClip[]	sounds;
	public bool			playBackgroundSoundInAwake = true;

	protected void Awake() {
		if (_singleton != null) { throw new System.Exception(); }
		_singleton = this;
	}

	public float volume {
		get { return audio.volume; }
		set { audio.volume = value; }
	}

	public void playBackground0() {
		audio.clip = background0;
		audio.loop = true;
		audio.Play();
	}

	public void playBackground1() {
		audio.clip = background1;
		audio.loop = true;
		audio.Play();
	}

	public void playBackground2() {
		audio.clip = background2;
		audio.loop = true;
		audio.Play();
	}

	/// <summary>
	/// Loop is left as it was, so after a background call the chosen sound keeps repeating; an
	/// index outside sounds throws.
	/// </summary>
	public void playSound(int index) {
		audio.clip = sounds[index];
		audio.Play();
	}
	
	public void stopSound() {
		audio.Stop();
	}	

}
