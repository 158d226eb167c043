
/// <summary>
/// Spins this transform one full turn about X, from 45 to 405 degrees over 1.5 s after a random
/// 1–25 s delay, and restarts itself on completion; hiding cancels the spin and resets the angle to
/// 45.
/// </summary>
public class BarAnimation : VisibleObject {


    private void tween() {
        Tween t = new Tween(transform, 1.5f, UnityEngine.Random.Range(1f, 25f), Equations.outCubic);
		t.fromTo("localEulerAngles", new UnityEngine.Vector3(45, 0, 0), new UnityEngine.Vector3(405, 0, 0));
		t.onComplete = tween;
		UIManager.tweener.addTween(t);
    }
    public override bool visible {
        get {
            // Always reports false, whatever the state.
            return false;
        }
        set {
	        if (!value) {
		        UIManager.tweener.removeByKey(transform);
                transform.localEulerAngles = new UnityEngine.Vector3(45, 0, 0);
	        } else {
                tween();
	        }
        }
    }
}
