/*
 * Displays text on a TextMesh and keeps an optional child TextMesh named "shadow" showing the same
 * string. The text and number setters and numberAnim update both meshes, and numberAnim can count
 * between values with a tween registered on UIManager.tweener under this component as key. newText
 * clones this whole GameObject as a short-lived popup. The popup scales up from zero, drifts,
 * fades its alpha to zero, then destroys itself through App.tweener.
 */
using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class AnimationText3d : MonoBehaviour {
    public TextMesh textMesh, shadow;
    public Transform rootByNewText;
    public float time = 0.75f, delay;
    public Vector3 scale = Vector3.one,
                   forwardOffset = Vector3.up * 0.75f,
                   moveDis = Vector3.up * 2.0f;
    public bool randomMove = false;
    public float randomMoveDis = 2.0f;
    /// <summary>
    /// When no shadow was assigned in the inspector, it looks for a child named "shadow". Any
    /// shadow found copies the current text so both meshes start out matching.
    /// </summary>
    void Awake()
    {
        textMesh = GetComponent<TextMesh>();
        
        if (shadow == null)
        {
            Transform tshadow = transform.Find("shadow");
            if (tshadow != null)
            {
                shadow = transform.Find("shadow").GetComponent<TextMesh>();
            }
        }

        if (shadow != null)
        {
            shadow.text = textMesh.text;
        }
    }
    /// <summary>
    /// Rebinds to the child "shadow" when it exists, otherwise keeps an earlier assigned shadow. It
    /// throws if neither is available.
    /// </summary>
    public void addShadow()
    {
        Transform tshadow = transform.Find("shadow");
        if (tshadow != null)
        {
            shadow = transform.Find("shadow").GetComponent<TextMesh>();
        }
        if (shadow == null)
        {
            throw new System.Exception();
        }
        
        shadow.text = textMesh.text;
    }
    /// <summary>
    /// Write-only, and it toggles renderers rather than the GameObject, so this component keeps
    /// running while hidden.
    /// </summary>
    public bool visible {
        set {
            textMesh.renderer.enabled = value;
            if (shadow != null) {
                shadow.renderer.enabled = value;
            }
        }
    }
    public string text {
        get { return textMesh.text; }
        set {
            textMesh.text = value.ToString();
            if (shadow != null) {
                shadow.text = textMesh.text;
            }
        }
    }
    /// <summary>
    /// Write-only, showing the plain integer, so 42 displays "42".
    /// </summary>
    public int number {
        set {
            textMesh.text = value.ToString();
            if (shadow != null) {
                shadow.text = textMesh.text;
            }
        }
    }
    public void numberAnim(int from, int to) {
       
	    if (Mathf.Abs(to - from) > 1) {
		    // Counts in steps of more than one are tweened over one second; a change of 0 or 1 stops
		    // a running count and is set directly below.
		    Tween t = new Tween(new TextWrapper(textMesh, shadow, from), 1.0f, 0.0f, Equations.linear);
		    t.to("int2Text", to);
		    UIManager.tweener.addTweenRemoveLast(this, t);
	    } else {
		    clearNumberAnim();
		    textMesh.text = to.ToString();
		    if (shadow != null) {
				    shadow.text = textMesh.text;
		    }
	    }

    }
    /// <summary>
    /// Stops a running count because tweens started by numberAnim are keyed on this component.
    /// </summary>
    public void clearNumberAnim() {
        UIManager.tweener.removeByKey(this);
    }
    /// <summary>
    /// Positive values get a plus sign, so 5 becomes "+5", while 0 stays "0" and -3 stays "-3". It
    /// uses the inspector defaults for time, delay, scale and root.
    /// </summary>
    public Transform newText(int value, Vector3 pos) {
        if (value > 0) {
            return newText("+" + value.ToString(), pos, time, delay, scale, rootByNewText);
        } else {
            return newText(value.ToString(), pos, time, delay, scale, rootByNewText);
        }
    }
    public Transform newText(string str, Vector3 pos) {
        return newText(str, pos, time, delay, scale, rootByNewText);
    }
    public Transform newText(string str, Vector3 pos,float time_,float delay_,Vector3 scale_,Transform root_) {

        // The clone carries this component's settings and its shadow child as well.
        GameObject go = Instantiate(gameObject) as GameObject;

        // Without a root the popup is parented under App.singleton.temp.
        if (root_ == null) {
            go.transform.parent = App.singleton.temp;
        } else {
            go.transform.parent = root_;
        }

        go.transform.position = pos;
        go.transform.localScale = scale_;
        // Faces the popup along the camera's view direction, tilted by forwardOffset, which
        // defaults to 0.75 up.
        go.transform.forward = Camera.main.transform.forward + forwardOffset;

        go.GetComponent<TextMesh>().text = str;
        Transform shadow = go.transform.Find("shadow");
        if (shadow != null)
        {
            TextMesh shadowTextMash=shadow.GetComponent<TextMesh>();
            if (shadowTextMash != null)
            {
                shadowTextMash.text = str;
            }
        }

        // Scale grows from zero to scale_ with an overshooting outBack ease. Position shifts by
        // moveDis, or by a random offset within a sphere of radius randomMoveDis. On completion
        // the clone is destroyed, so it lives about delay_ + time_ seconds.
        Tween t = new Tween(go.transform, time_, delay_, Equations.outBack);
        t.from("localScale", Vector3.zero);
        if (randomMove) {
            t.by("localPosition", Random.insideUnitSphere*randomMoveDis);
        } else {
            t.by("localPosition", moveDis);
        }
        t.onComplete = () => { Destroy(go); };
        App.tweener.addTween(go.transform, t);



        // Alpha fades to 0 over the same delay and duration. With a shadow, DoubleMatWrapper fades
        // both materials together.
        if (shadow != null) {
            DoubleMatWrapper wmat = new DoubleMatWrapper(go, shadow.gameObject, "_Color");
            Tween t2 = new Tween(wmat, time_, delay_, Equations.inCubic);
            t2.to("a", 0);
            App.tweener.addTween(go, t2);
        } else {
            MatWrapper wmat = new MatWrapper(go, "_Color");
            Tween t2 = new Tween(wmat, time_, delay_, Equations.inCubic);
            t2.to("a", 0);
            App.tweener.addTween(go, t2);
        }
		return go.transform;
    }
}
