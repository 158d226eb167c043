/*
 * Shows retry and win panels over a frame and, on the object named "0-1", runs an idle countdown
 * that restarts the level through Pike; a click anywhere closes whichever panel is open.
 */
using UnityEngine;

public class TiShi : MonoBehaviour {
    #region public
    public Transform shengli;
    public Transform chonglai;
    public Transform fangkuang;
    public bool daojishi = false;
    public float time;
    #endregion
    #region private
    private bool chongLaiM = false;
    private bool shengliM = false;
    private Pike pike;
    private float jilvtime;
    #endregion

    void Start()
    {
        pike = GameObject.Find("pike").GetComponent<Pike>();
        jilvtime = time;
    }
    void Update()
    {
       // The countdown runs only while playing with daojishi set and no panel open; otherwise it
       // is cleared and reset every frame, so it always starts fresh.
       if (name == "0-1" && App.singleton.isPlaying && daojishi && chongLaiM == false && shengliM == false)
       {
            jilvtime -= Time.deltaTime;
            // On expiry the countdown switches itself off, enables xinshouyindao2 and restarts
            // through pike.ChongLai.
            if (jilvtime < 0)
            {
                daojishi = false;
                jilvtime = time;
                GetComponent<xinshouyindao2>().enabled = true;
                pike.ChongLai();
            }
       }
       else
       {
           daojishi = false;
           jilvtime = time;
       }
    }
    #region public method
    public void Over(bool b)
    {   
        GO.visible(fangkuang.gameObject,b);
        GO.visible(chonglai,b);
        if (b==true)
        {
            chongLaiM = true;
        }
        if (b == false)
        {
            chongLaiM = false;
            pike.ChongLai();
            
        }
    }
    public void Win(bool b)
    {
        
        GO.visible(fangkuang.gameObject, b);
        GO.visible(shengli, b);
        if (b == true)
        {
            shengliM = true;
        }
        if (b == false)
        {
          shengliM = false;
          pike.over();
        }
        
    }
    #endregion

    #region private method
    void OnGUI() 
    {
        // The retry panel is checked first; closing it calls pike.ChongLai, while closing the win
        // panel calls pike.over.
        if (Event.current.type == EventType.MouseDown && chongLaiM == true)
        {
            UIManager.singleton.playClickSound();
            Over(false);
        }
        else if (Event.current.type == EventType.MouseDown && shengliM == true)
        {
            UIManager.singleton.playClickSound();
            Win(false);
        }
    }
    #endregion
}
