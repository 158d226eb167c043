/*
 * Turns a touch release into a named message, sent to onHandleObjct when assigned or else up the
 * hierarchy; the name defaults to "on" plus the object's name, so "Play" calls "onPlay".
 */
using UnityEngine;

public class Button3d : MonoBehaviour {
    public MonoBehaviour onHandleObjct;
    public string onClickFunction;
    void Awake() {
        if (onClickFunction == null || onClickFunction.Length == 0) {
            onClickFunction = "on" + name;
        }
    }
    protected void onTouchUpAsButton(Touch touch) {
        if (onClickFunction.Length == 0) {
            return;
        }
        if (onHandleObjct) {
            onHandleObjct.SendMessage(onClickFunction, this);
        } else {
            SendMessageUpwards(onClickFunction, this);
        }
    }
}
