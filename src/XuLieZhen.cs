/*
 * Plays a looping sprite-sheet animation by stepping the material's texture offset along x by
 * zhenx every time seconds.
 */
using UnityEngine;

public class XuLieZhen : MonoBehaviour
{
    #region private
    private float jilvtime;
    private int jilvzhenshu;
    #endregion

    #region public
    public float time = 0.1f;
    public int zhenshu = 21;
    public float zhenx = 0;
    #endregion
    
    void Start()
    {
        jilvtime = time;
        jilvzhenshu = zhenshu;
    }

    void Update()
    {
        PlayAnimation();
    }

    private void PlayAnimation()
    {
        time -= Time.deltaTime;
        // time counts down and is reset from jilvtime; with zhenshu 21 the offset advances 20
        // times, then the 21st step returns it to zero.
        if (time <= 0)
        {
            zhenshu--;
            if (zhenshu == 0)
            {
                renderer.material.mainTextureOffset = new Vector3(0,0);
                zhenshu = jilvzhenshu;
            }
            else
            {
                renderer.material.mainTextureOffset += new Vector2(zhenx, 0);
            }
            time = jilvtime;
        }
    }
}
