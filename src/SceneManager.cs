/*
 * Tracks level progress from a singleton scene root. Awake loads flags and the highest unlocked
 * big scene from PlayerPrefs and caches the big-scene children. When a level is cleared, the
 * manager unlocks the next level or the next big scene and grants group achievements. Progress
 * lives on child SceneInfo and BigSceneInfo components; the manager drives their read, save,
 * JieSuo and updateStar methods by walking them with GetComponentsInChildren. Other code reaches
 * it through singleton, so Awake must run before any caller, and a second instance throws.
 */
using UnityEngine;
using System;

public class SceneManager : MonoBehaviour
{
    #region 单例
    protected static SceneManager _singleton = null;

    public static SceneManager singleton
    {
        get
        {
            return _singleton;
        }
    }
    #endregion

    public int index;
    public Mesh mesh;

    public GameObject m_ScenePanelCache;
    public GameObject m_SceneBigScene;

    public GameObject[] m_CacheScenes;
    public bool wanneng = false;
    /// <summary>
    /// Holds the highest big-scene number unlocked so far; updateBigIskey only ever raises it, and
    /// savescene mirrors it to PlayerPrefs.
    /// </summary>
    private int _sceneindex;

    public bool wuxian = false;
    public int sceneindex
    {
        get { return _sceneindex; }
        set { _sceneindex = value; }
    }

    public GameObject xingxingObj;
    public Texture2D xingxing;
    public Texture2D xingxinghui;

    void Awake()
    {
        // A second SceneManager throws here, so the first one stays registered.
        if (_singleton != null)
            throw new System.Exception();
        _singleton = this;
        // The steps run in a fixed order: the flags are read first, then m_CacheScenes is rebuilt
        // from m_SceneBigScene's direct children in sibling order, replacing any inspector array,
        // and last the saved scene index is loaded.
        readwanneng();
        readwuxian();

        m_CacheScenes = new GameObject[m_SceneBigScene.transform.childCount];

        for (int i = 0; i < m_SceneBigScene.transform.childCount; i++)
        {
            m_CacheScenes[i] = m_SceneBigScene.transform.GetChild(i).gameObject;
        }
        readscene();
    }
    public void savewuxian()
    {
        wuxian = true;
        PlayerPrefs.SetString("wuxian", "true");
    }
    void readwuxian()
    {
        string b = PlayerPrefs.GetString("wuxian");
        // Only the exact stored text "true" sets the flag, and reading never clears a flag that is
        // already true.
        if(b=="true"){
            wuxian=true;
        }
        
    }
    public void savewanneng()
    {
        wanneng = true;
        PlayerPrefs.SetString("wanneng", "true");
    }
    void readwanneng()
    {
        string b = PlayerPrefs.GetString("wanneng");
        if (b == "true")
        {
            wanneng = true;
        }
    }

    void Start(){
        MonkeySceneManager.G_MonkeySceneManager.HideNormalSceneObj();
    }

    public void updatestate()
    {
        // Saved state must be loaded before the stars are redrawn from it.
        read();
        updateStar();
    }
    public void updateIskey(int guankaid, int lishudaguan)
    {
        // Sorts the group's scenes ascending by info2.guankaid with pairwise swaps, so array order
        // matches level order and k+1 is always the next level.
        SceneInfo[] sceneinfos = MonkeySceneManager.G_MonkeySceneManager.Get_SceneInfo_Zu(lishudaguan.ToString());
        for (int i = 0; i < sceneinfos.Length; i++)
        {
            for (int j = i + 1; j < sceneinfos.Length; j++)
            {
                if (sceneinfos[i].info2.guankaid > sceneinfos[j].info2.guankaid)
                {
                    SceneInfo sceneinfo_temp = sceneinfos[i];
                    sceneinfos[i] = sceneinfos[j];
                    sceneinfos[j] = sceneinfo_temp;
                }
            }
        }
        // The last-level check runs before the match on k in every pass, so clearing the highest
        // id always takes the group-finish path. Example: with ids 1, 2, 3, guankaid 2 matches at
        // k=1 and unlocks index 2, while guankaid 3 finishes the group on the first pass. An id
        // that is not in the group changes nothing.
        for (int k = 0; k < sceneinfos.Length; k++)
        {
            if (guankaid == sceneinfos[sceneinfos.Length - 1].info2.guankaid)
            {
                sceneinfos[sceneinfos.Length - 1].updateStar();
                if (lishudaguan == 0)
                {

                 SceneAchievement xinshouyindaochengjiu =   MonkeySceneManager.G_MonkeySceneManager.Start_chengjiubang_Scene("suoyouchengjiu/xinshouyindao");
                 guankachengjiu(xinshouyindaochengjiu);
                }
                else if (lishudaguan > 0)
                {
                    if (lishudaguan == 1)
                    {
                        SceneAchievement fuhuojinbichengjiu = MonkeySceneManager.G_MonkeySceneManager.Start_chengjiubang_Scene("suoyouchengjiu/daoju2");
                        guankachengjiu(fuhuojinbichengjiu);
                    }
                    if (lishudaguan == 3)
                    {
                        SceneAchievement tuichuvipchengjiu = MonkeySceneManager.G_MonkeySceneManager.Start_chengjiubang_Scene("suoyouchengjiu/daoju4");
                        guankachengjiu(tuichuvipchengjiu);
                    }
                    BigSceneInfo bsinfo = MonkeySceneManager.G_MonkeySceneManager.Get_BigSceneInfo(lishudaguan.ToString());
                    bsinfo.saveGuanka2();
                }
                // Groups below 7 open the next group: its BigSceneInfo is unlocked, and its scene
                // 1 is saved, enabled, unlocked and starred. Group 7 grants the final achievement
                // instead.
                if (lishudaguan < 7)
                {
                    Move.singleton.Create();
                    BigSceneInfo bsinfo2 = MonkeySceneManager.G_MonkeySceneManager.Get_BigSceneInfo((lishudaguan + 1).ToString());
                    updateBigIskey(bsinfo2);
                    SceneInfo sinfo = MonkeySceneManager.G_MonkeySceneManager.Get_SceneInfo((lishudaguan + 1).ToString(), 1);
                    sinfo.saveGuanka();
                    sinfo.updateEnable();
                    sinfo.JieSuo();
                    sinfo.updateStar();
                }
                else if (lishudaguan == 7)
                {
                    SceneAchievement quantongguanchengjiu = MonkeySceneManager.G_MonkeySceneManager.Start_chengjiubang_Scene("suoyouchengjiu/quantongguan");
                    guankachengjiu(quantongguanchengjiu);
                }
                break;
            }
            else if (guankaid == sceneinfos[k].info2.guankaid)
            {
                sceneinfos[k].updateStar();
                sceneinfos[k + 1].saveGuanka();
                sceneinfos[k + 1].updateEnable();
                sceneinfos[k+1].JieSuo();
                sceneinfos[k+1].updateStar();
                break;
            }
        }
    }
    public void guankachengjiu(SceneAchievement obj) {
        // The Iskey check means an achievement that is already unlocked is never saved, counted or
        // rewarded a second time.
        if (!obj.Iskey)
        {
            obj.Iskey = true;
            obj.save();
            Accomplishments.singleton.JieSuo(obj.name, obj.Iskey);
            Accomplishments.singleton.chengjiushu++;
            //成就的奖励加入到总成就奖励池   
            Accomplishments.singleton.chengjiujiangli += obj.jiangli;
            //实例化一个闪闪发亮的小图标
            GameObject shanshuoGoJieSuo = Instantiate(Accomplishments.singleton.chengjiu, GameObject.Find("jiesuochengjiu").transform.position, Quaternion.identity) as GameObject;
            // The spawned icon copies the achievement's mesh and material onto its chengjiu child
            // and plays the achievement sound. It is scaled to 0.4 and destroyed after DestoryTime
            // seconds.
            shanshuoGoJieSuo.transform.Find("chengjiu").GetComponent<MeshFilter>().mesh = obj.GetComponent<MeshFilter>().mesh;
            shanshuoGoJieSuo.transform.Find("chengjiu").renderer.material = obj.renderer.material;
            shanshuoGoJieSuo.AddComponent<AudioSource>();
            shanshuoGoJieSuo.audio.clip = Accomplishments.singleton.chengjiuyinxiao;
            shanshuoGoJieSuo.audio.rolloffMode = AudioRolloffMode.Custom;
            shanshuoGoJieSuo.audio.Play();
            shanshuoGoJieSuo.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            GO.visible(shanshuoGoJieSuo, true);
            Destroy(shanshuoGoJieSuo, Accomplishments.singleton.DestoryTime);
        }
    }
    public void updateBigIskey(BigSceneInfo bsinfo)
    {
        // Unlocks and saves the big scene, then only ever raises sceneindex. With sceneindex 3, a
        // name of "5" stores 5, while "2" leaves it at 3. The name must parse as an integer.
        bsinfo.saveGuanka();
        bsinfo.JieSuo();
        //找到已解锁的最后几个关卡  
        if (int.Parse(bsinfo.name) > sceneindex)
        {
            sceneindex = int.Parse(bsinfo.name);
            savescene(sceneindex);
        }
    }
    public void updateStar()
    {
        foreach (SceneInfo s in this.GetComponentsInChildren<SceneInfo>())
        {
            s.updateStar();
        }
    }

    public void saveShangCi(int lishudaguan,int guankaid) {
        // Stored as group-dash-level text, so group 2 and level 5 give "2-5"; readShangCi returns
        // that string without parsing it.
        Serialization.save("ShangCiJiLu", lishudaguan + "-" + guankaid);
    }

    public string readShangCi() {
        return Serialization.read<string>("ShangCiJiLu");
    }
    public void savescene(int id) {
        PlayerPrefs.SetInt("sceneindex",id);
    }
    public void readscene() {
        // PlayerPrefs.GetInt returns 0 when the key is missing.
        sceneindex = PlayerPrefs.GetInt("sceneindex");
    }
    public int allStarCount
    {
        get
        {
            int count = 0;
            // Recomputed on every access by summing starCount over all active child SceneInfo
            // components.
            foreach (SceneInfo s in this.GetComponentsInChildren<SceneInfo>())
            {
                count += s.starCount;
            }
            return count;
        }
    }

    public void save()
    {
        foreach (SceneInfo i in GetComponentsInChildren<SceneInfo>())
        {
            i.save();
        }
    }

    public void DeleteFile()
    {
        foreach (SceneInfo i in GetComponentsInChildren<SceneInfo>())
        {
            // Keys are "s" followed by the group and the name, so group 2 with name "5" gives
            // "s25".
            PlayerPrefs.DeleteKey("s" + i.lishudaguan + i.name);
        }
    }

    public void read()
    {
        // Big scenes are read and unlocked before their scenes, and the BigScene child must exist.
        // A scene is enabled only when its info2.iskey is set after reading.
        foreach (BigSceneInfo bsinfo in transform.Find("BigScene").GetComponentsInChildren<BigSceneInfo>())
        {
            bsinfo.readGuanka();
            bsinfo.updateSceneInfo();
            bsinfo.JieSuo();
        }
        foreach (SceneInfo i in GetComponentsInChildren<SceneInfo>())
        {
            i.read();
            i.readGuanka();
            i.JieSuo();
            if (i.info2.iskey) {
                i.updateEnable();
             }
        }
    }
}
