/*
 * Holds a level entry's prefab, thresholds and rewards, plus unlock, pass and star state kept in
 * PlayerPrefs under keys built from the object name. On Start, scenes whose passLevel is not -1
 * load that state and set their texture offsets. Once unlocked, they become clickable and show
 * three star slots, with the first starCount filled. Star placement reads the static info shared
 * by every SceneInfo, so Info.init must have run on some instance first.
 */
using UnityEngine;

public class SceneInfo : MonoBehaviour {

    public GameObject scenePrefab;
    public int passLevel = 2;
    public int maxAttackCount = 6;
    public string unlockItem = string.Empty;
    public int awardGold = 100;
    public string sceneName = "1";

    public string guanka;

    /// <summary>
    /// Not serialized by Unity; read() loads it from PlayerPrefs.
    /// </summary>
    [System.NonSerialized]
    public int starCount;
    public int needStarCount;
    public int[] scoreList;
    [System.Serializable]
    public class Info
    {


        public bool iskey;

        public bool ispass;

        public void init()
        {
            // Makes this instance the shared static info that updateStar positions stars from.
            info = this;
        }

        public Vector3 beginPos;
        public Vector3 offset;
        public int guankaid;
        
    }
    public int lishudaguan;

    public static Info info;

    public Info info2;

    public int addcount;

    public int cengshuzengliang =10 ;
    void Awake()
    {
    }

    public void initAwake()
    {
    }
	// Use this for initialization
    void Start()
    {


        if (passLevel != -1)
        {
            read();
            readGuanka();

            JieSuo();


            //不是第一次进入游戏显示，所有星星。
            if (info2.iskey)
            {
                updateEnable();

                updateStar();
            }

        }
    }


    public void JieSuo()
    {
        if (info2.iskey)
        {
            renderer.material.SetTextureOffset("_MainTex", new Vector2(-0.128f, 0));
            transform.Find("quan2").renderer.material.SetTextureOffset("_MainTex", new Vector2(0.046f, 0));
        }
        else
        {
            renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0));
            transform.Find("quan2").renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, 0));
        }
    }

    public void save()
    {
        {
            // The key is s, then lishudaguan, then the object name; read uses the same key.
            PlayerPrefs.SetInt("s" + lishudaguan + this.name, starCount);
        }
    }

    public void saveGuanka()
    {
        info2.iskey = true;
        PlayerPrefs.SetString("guanka" + this.name, "true");
    }
    public void saveGuanka2()
    {
        info2.ispass = true;
        PlayerPrefs.SetString("guanka2" + this.name, "true");
    }
    public void read()
    {
        
        // PlayerPrefs.GetInt returns 0 for a missing key, so an unsaved scene has no stars.
        starCount = PlayerPrefs.GetInt("s" + lishudaguan + this.name);
        
    }
    public void readGuanka()
    {
        // Only the exact string true sets a flag; nothing here clears one.
        string guanka2 = PlayerPrefs.GetString("guanka" + this.name);
        
        if (guanka2 == "true")
        {
            info2.iskey = true;
        }

        guanka2 = PlayerPrefs.GetString("guanka2" + this.name);
        if (guanka2 == "true")
        {
            info2.ispass = true;
        }

    }
    public void updateEnable()
    {
        // This guard stops repeated calls from adding a second Button3d and TouchAnimation.
        if (GetComponent<Button3d>() != null){
            return;
        }
        Button3d b = gameObject.AddComponent<Button3d>();
        b.onClickFunction = "onScene";
        gameObject.AddComponent<TouchAnimation>();
    }

    public void updateStar()
    {
        
        if (transform.FindChild("xingxings") != null && info2.iskey)
        {
            // The slots are created once, and their names, built from the object name and slot
            // index, let the loop below find them.
            if (transform.FindChild("xingxings").childCount == 0)
            {
                for (int i = 0; i < 3; i++)
                {
                    GameObject xx = Instantiate(SceneManager.singleton.xingxingObj) as GameObject;
                    xx.transform.position = transform.FindChild("xingxings").transform.position + info.beginPos + (float)i * info.offset;
                    xx.transform.parent = transform.Find("xingxings");
                    xx.name = "xingxing_path" + gameObject.name + "_" + i;
                    xx.transform.position += new Vector3(0, 0, 1);
                }
            }
            // Gives the first starCount slots the filled star texture.
            for (int i = 0; i < starCount; i++)
            {
                transform.Find("xingxings/xingxing_path" + gameObject.name + "_" + i).renderer.material.mainTexture = SceneManager.singleton.xingxing;
            }
        }
    }
}
