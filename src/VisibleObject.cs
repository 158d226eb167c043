/*
 * Base for components with an overridable visible flag, which is stored by default.
 */
using UnityEngine;

public class VisibleObject : MonoBehaviour
{
	public virtual bool visible
    {
        get;
        set;
    }
}
