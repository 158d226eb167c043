/*
 * Enables one renderer in obj and disables the others, choosing the visible one either at random
 * or in turn.
 */
using UnityEngine;

public class RandomBackGround : MonoBehaviour {

    protected static RandomBackGround _singleton = null;
    public static RandomBackGround singleton
    {
        get
        {
            return _singleton;
        }
    }
    public GameObject[] obj;
    public int index;
    void Start()
    {
    }
	public void Randomshow()
    {
        {
                // Integer Random.Range excludes the upper bound, so index falls in 0 to obj.Length
                // - 1.
                index = Random.Range(0,obj.Length);
                for (int i = 0; i < obj.Length; i++)
                {
                    if (index == i)
                    {
                        obj[i].renderer.enabled = true;
                    }
                    else
                    {
                        obj[i].renderer.enabled = false;
                    }
                }
        }
    }
    /// <summary>
    /// Shows the current index, then advances it, wrapping to 0 after the last; with three objects,
    /// successive calls show 0, 1, 2, 0.
    /// </summary>
    public void ShunXuShow()
    {
        {
            ShunXu();
            if (index < obj.Length - 1)
            {
                index++;
            }
            else
            {
                index = 0;
            }
        }
    }

    public void ShunXu()
    {
        for (int i = 0; i < obj.Length; i++)
        {
            if (index == i)
            {
                obj[index].renderer.enabled = true;
            }
            else
            {
                obj[i].renderer.enabled = false;
            }
        }
    }
}
