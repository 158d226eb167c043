/*
 * Singleton for gameplay effects: temporary slow motion via Time.timeScale, and camera zoom or
 * shake tweens run on App's tweener, allowing only one camera tween at a time.
 */
using UnityEngine;

using Random = UnityEngine.Random;



public class VisualEffect : MonoBehaviour {
	public float originalTimeScale = 1;
	public float slowTimeScale = 0.4f;
	public float slowTime = 1f;
	public float zoom = 0.2f;

	protected static VisualEffect _singleton = null;
	public static VisualEffect singleton { get { return _singleton; } }

	protected void Awake() {
		if (_singleton != null) { throw new System.Exception(); }
		_singleton = this;
	}
		
	void resumeOriginalTimeScale() {
		Time.timeScale = originalTimeScale; 
	}
	
	public void setTimeSpeed(float timeScale, float time, float originalTimeScale__) {
		originalTimeScale = originalTimeScale__;

		Time.timeScale = timeScale; 
		// Invoke waits in scaled time, so time × scale lasts time real seconds: slowMotion waits
		// 0.4 × 1 = 0.4 game seconds, which is 1 real second at scale 0.4.
		Invoke("resumeOriginalTimeScale", time * timeScale);
	}

	public void slowMotion() {
		setTimeSpeed(slowTimeScale, slowTime, 1);
	}

	private TweenReversion _zoomTween;
	private Tween _shockTween;

	public void cameraZoom(Vector3 pos) {
		cameraZoom(pos, slowTime, zoom);
	}

	public void cameraZoom(Vector3 pos, float zoomTime__, float zoom__) {
		if (_shockTween == null && _zoomTween == null) {
			_zoomTween = new TweenReversion(Camera.main.transform, zoomTime__, 0, Equations.outQuint);
			// The camera moves the zoom fraction of the way toward pos: 0.2 covers a fifth of the
			// distance.
			_zoomTween.to("position", Vector3.Lerp(Camera.main.transform.position, pos, zoom__));
			_zoomTween.to("forward", (pos - Camera.main.transform.position).normalized);
			_zoomTween.onComplete = delegate() {
				_zoomTween = null;
			};

			App.tweener.addTween(_zoomTween);
		}
	}

	public void cameraShock(float time, float shockRange) {
		if (_shockTween == null && _zoomTween == null) {
			_shockTween = new Tween(Camera.main.transform, time, 0, Equations.outElastic);
			Vector3 rand = Random.onUnitSphere;
			// Shrinking z before normalising keeps the offset mostly sideways: (0.6, 0, 0.8)
			// becomes about (0.991, 0, 0.132).
			rand.z *= 0.1f;
			rand.Normalize();
			Vector3 from = Camera.main.transform.position + rand * shockRange;
			_shockTween.from("position", from);
			_shockTween.onComplete = delegate() {
				_shockTween = null;
			};
			
			App.tweener.addTween(Camera.main, _shockTween);
		}
	}
	
	
}
