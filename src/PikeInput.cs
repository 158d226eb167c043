/*
 * Connects touches to the spear: a touch down moves the pike above the touched object by offsetY
 * and starts a thrust, and a touch up ends it. Start replaces offsetY with the pike's current
 * height above middle, relying on Pike.singleton set in Pike's Awake.
 */
using UnityEngine;

public class PikeInput : MonoBehaviour {

    public Transform middle;
    public float offsetY = 5;

    protected static PikeInput _singleton = null;
    public static PikeInput singleton
    {
        get
        {
            return _singleton;
        }
    }
    void Awake()
    {
        if (_singleton != null)
        {
            throw new System.Exception();
        }
        _singleton = this;
        init();
    }

    void init()
    {
        // Defaults to the child named button3 when left unset.
        if (middle == null) {
            middle = transform.Find("button3");
        }
    }
    void Start()
    {
        offsetY = Pike.singleton.transform.position.y - middle.position.y;
        begin();
    }

    public void begin()
    {
        Pike.singleton.moveTo(middle.position + new Vector3(0, offsetY,0));
    }

    void onTouchDown(Touch touch, MonoBehaviour mono)
    {
        Vector3 pos = mono.transform.position + new Vector3(0, offsetY, 0);
        Pike.singleton.moveTo(pos);
        Pike.singleton.onAttackBegin();
    }

    void onTouchUp(Touch touch, MonoBehaviour mono)
    {        
        Pike.singleton.onAttackEnd();
    }

}
