/*
 * Switches the game's interface between the start menu, level selection, play, pause, game over,
 * revival and achievement screens, and keeps App's play state and the static App.str mode string
 * in step with whichever panel is shown. Awake registers the single instance, resolves every panel
 * through init (throwing if one is missing) and wipes saved data on a first run. Several on_
 * methods only raise the kai, guan or kaiguan flags, and Update turns those flags into door
 * animations on a later frame. The instance field str decides which branch on_Yes and on_No take
 * on the revival panel.
 */
using UnityEngine;
using System;
using System.Text;

public class GameUI : MonoBehaviour {

    #region fields

    /// <summary>
    /// May be left unassigned: init and several handlers fall back to a child named "scenePanel",
    /// and on_start takes a separate path when it stays null.
    /// </summary>
    public Transform scenePanel;
    /// <summary>
    /// Passed unchanged to each of the four monkeyMoney share calls below.
    /// </summary>
    private string m_shareContent = "我刚刚在玩一款超好玩的游戏“串果妹”，里面有新鲜的水果和锋利的牙签，快来一起玩吧！太刺激了！（分享自@果趣工作室，下载地址wap.fruitgame.example）";

    /// <summary>
    /// 主菜单的面板
    /// </summary>
    public Transform mainPanel;
    /// <summary>
    /// 开始菜单的面板
    /// </summary>
    public Transform startPanel;
    /// <summary>
    /// 游戏结束的面板
    /// </summary>
    public Transform gameOverPanel;
    /// <summary>
    /// 暂停菜单的面板
    /// </summary>
    public Transform pausePanel;
    /// <summary>
    /// 排行榜的面板
    /// </summary>
    public Transform leaderboardPanel;



    /// <summary>
    /// 第一次玩游戏的帮助文字
    /// </summary>
    public GameObject firstPlayHelpHandle;
    /// <summary>
    /// 第一次玩游戏
    /// </summary>
    public bool isFirstPlay = true;

    /// <summary>
    /// If unassigned, init looks for "jilv_text" under the game over panel and throws if neither
    /// source gives a numTexture.
    /// </summary>
    public numTexture myScore;
    public TextMesh highScore;//最佳成绩
    public TextMesh highScoreName;//最佳成绩者
    /// <summary>
    /// Set by showGameOver and read by showHighScoreInfo, so showGameOver must run first.
    /// </summary>
    private LeaderboardInfo _currScoreInfo;
    /// <summary>
    /// Chooses whether showHighScoreInfo adds the "High Score : " and "by " labels or writes the
    /// bare values.
    /// </summary>
    public bool showScoreText = true;

    /// <summary>
    /// 背景层
    /// </summary>
    public Transform background;

    /// <summary>
    /// One-shot requests that Update consumes: kai plays the opening, guan the closing, and kaiguan
    /// closes and then reopens. Update checks them with else-if in this order, so it handles only
    /// one request per frame.
    /// </summary>
    private bool kai = false;
    private bool guan = false;
    private bool kaiguan = false;

    public Transform renascencePanel;
    public Transform xinshouyindao;
    /// <summary>
    /// When set, the next opening plays at speed 100 without the door sound, and Update clears the
    /// flag after that single use.
    /// </summary>
    bool quickmen;

    /// <summary>
    /// Door positions recorded in Start; gotoMainMenu moves the doors back to these x and z values.
    /// </summary>
    private Vector3 men;
    private Vector3 men1;

    /// <summary>
    /// Seconds counted after the closing step of a kaiguan sequence; reset to 0 once the reopening
    /// is requested.
    /// </summary>
    private float kaiguanWait = 0;
    /// <summary>
    /// Revival cost set by ShowInfo. on_Yes passes it to ItemManager.chongsheng and adds it to
    /// chongshengxiaohao when that call succeeds.
    /// </summary>
    private int chongshengjinbi = 0;
    public int chongshengxiaohao = 0;
    /// <summary>
    /// Frame counters where -1 means idle. While one is positive, Update increments it each frame
    /// and shows its back buttons once the value exceeds 41. A counter started at 1 fires on the
    /// 42nd Update. It then ends at 0, because the increment still runs after it is set to -1, and
    /// 0 also counts as idle.
    /// </summary>
    private int backmainmenu = -1;
    private int backmainmenu2 = -1;
    private int backmainmenu3 = -1;
    /// <summary>
    /// True means the next kaiguan frame plays the closing animation; false means the wait before
    /// reopening is under way.
    /// </summary>
    private bool kaiguanNeedsClose = true;
    /// <summary>
    /// True when sound is on; gotoMainMenu reapplies this state to the volume and the icons.
    /// </summary>
    private bool shengyinkaiguan = true;

    public Transform chengjiubang;
    public Transform paihangbang;
    /// <summary>
    /// Revival panel mode read by on_Yes and on_No: "game", "chongzhi", "shop2", or anything else
    /// for the shop0/shop1 path. It is separate from the static App.str.
    /// </summary>
    public string str = "game";

    #endregion

    /// <summary>
    /// 半血层数
    /// 1，2，               3，
    /// 1，2，               3，
    /// 半血重生消耗 = 半血层数 * 重生系数
    /// </summary>
    public int chongshengjishu = 10;

    /// <summary>
    /// getPlayerInfoFileName joins this name onto Application.persistentDataPath.
    /// </summary>
    public string playerInfoFileName = "playerInfo.xml";

    #region Singleton

    private static GameUI _singleton = null;
    public static GameUI singleton
    {
        get
        {
            return _singleton;
        }
    }

    /// <summary>
    /// A second instance throws. init runs before read so the panels exist, and read runs before
    /// the isFirstPlay check so a saved "false" skips the wipe. On a first run the item, scene,
    /// achievement and shop2 files and all PlayerPrefs are deleted, then firstPlayHelp saves the
    /// flag.
    /// </summary>
    protected void Awake()
    {
        if (_singleton != null)
            throw new Exception();
        _singleton = this;

        //调用获得UDID函数
        PluginIOS.GetUDID();
        PluginIOS.MacAddress();

        init();

        read();

        if (isFirstPlay)
        {
            mainPanel.Find("items").GetComponent<ItemManager>().DeleteFile();

            // Must come before firstPlayHelp, otherwise DeleteAll would erase the "firstPlay" key
            // that call writes.
            PlayerPrefs.DeleteAll();
            //重置场景
            SceneManager.singleton.DeleteFile();
            //删除成就记录
            chengjiubang.GetComponent<Accomplishments>().DeleteFile();
            GameObject.Find("shop2").GetComponent<Shop2>().DeleteFile();
            firstPlayHelp();
        }
    }

    #endregion

    /// <summary>
    /// For each panel, the value set in the inspector wins; otherwise a child of this transform
    /// with a fixed name is used, and a still-missing panel throws a plain Exception. scenePanel is
    /// the exception and may stay null. The closing gotoMainMenu call needs GameObjects named "men"
    /// and "men1" to exist at Awake time.
    /// </summary>
    protected void init()
    {
        if (scenePanel == null)
        {
            scenePanel = transform.Find("scenePanel");
        }
        if (startPanel == null)
        {
            startPanel = transform.Find("startPanel");
        }
        if (startPanel == null)
        {
            throw new Exception();
        }
        if (mainPanel == null)
        {
            mainPanel = transform.Find("mainPanel");
        }
        if (mainPanel == null)
        {
            throw new Exception();
        }
        if (gameOverPanel == null)
        {
            gameOverPanel = transform.Find("gameoverwin");
        }
        if (gameOverPanel == null)
        {
            throw new Exception();
        }
        if (pausePanel == null)
        {
            pausePanel = transform.Find("pausePanel");
        }
        if (pausePanel == null)
        {
            throw new Exception();
        }
        if (background == null)
        {
            background = transform.Find("background");
        }
        if (background == null)
        {
            throw new Exception();
        }
        if (renascencePanel == null)
        {
            renascencePanel = transform.Find("renascencePanel");
        }
        if (renascencePanel == null)
        {
            throw new Exception();
        }

        if (myScore == null)
        {
            if (gameOverPanel.Find("jilv_text") != null)
            {
                myScore = gameOverPanel.Find("jilv_text").GetComponent<numTexture>();
            }
        }
        if (myScore == null)
        {
            throw new Exception();
        }

        if (chengjiubang == null)
        {
            chengjiubang = transform.Find("chengjiubang");
        }
        if (chengjiubang == null)
        {
            throw new Exception();
        }
        if (paihangbang == null)
        {
            paihangbang = transform.Find("paihangbang");
        }
        if (paihangbang == null)
        {
            throw new Exception();
        }
        GO.visible(xinshouyindao, false);
        gotoMainMenu();
    }
    /// <summary>
    /// The door positions are captured here, after Awake's gotoMainMenu call, so only later
    /// gotoMainMenu calls restore the doors to these values.
    /// </summary>
    void Start()
    {
        MonkeySceneManager.G_MonkeySceneManager.ShowMenuScene();
        men = GameObject.Find("men").transform.position;
        men1 = GameObject.Find("men1").transform.position;
    }

    #region monoBehaviour functions
    /// <summary>
    /// Pauses App, keeps the score info for showHighScoreInfo, and shows the game over panel over
    /// the background in place of the main panel.
    /// </summary>
    public virtual void showGameOver(LeaderboardInfo scoreInfo,bool isVictory)
    {
        App.singleton.pause();
        _currScoreInfo = scoreInfo;
        GO.visible(gameOverPanel, true);
        GO.visible(mainPanel, false);
        GO.visible(background, true);
    }
    /// <summary>
    /// When the score went onto the leaderboard, the record is the leaderboard panel's highLeader;
    /// otherwise the saved record for the score's scene is read. With scoreStr "1200" and name
    /// "abc", showScoreText true and a separate name mesh, the result is "High Score : 1200" and
    /// "by abc". With no name mesh, it is one line: "High Score : 1200  by abc".
    /// </summary>
    void showHighScoreInfo()
    {
        if (highScore != null)
        {
            LeaderboardInfo info = null;
            if (_currScoreInfo.isAddToLeaderboaed)
            {
                Leaderboards ld = leaderboardPanel.GetComponentInChildren<Leaderboards>();
                info = ld.highLeader;
            }
            else
            {
                info = new LeaderboardInfo();
                info.read(_currScoreInfo.sceneName);
            }

            if (info != null)
            {
                if (showScoreText)
                {
                    if (highScoreName != null)
                    {
                        highScore.text = "High Score : " + info.scoreStr;
                        highScoreName.text = "by " + info.name;
                    }
                    else
                    {
                        highScore.text = "High Score : " + info.scoreStr + "  by " + info.name;
                    }
                }
                else
                {
                    if (highScoreName != null)
                    {
                        highScore.text = info.scoreStr;
                        highScoreName.text = info.name;
                    }
                    else
                    {
                        highScore.text = info.scoreStr + "  by " + info.name;
                    }
                }
            }
            else
            {
                // Clears the text when the leaderboard record is null.
                highScore.text = string.Empty;
            }
        }
    }

    #endregion

    #region menus


    #region gameOverPanel

    /// <summary>
    /// Opens the next scene. Example: guankaid 3 passes 4 &lt; 9 and requests scene number 5 of the
    /// same lishudaguan. At the last level of a group, when daguanid &lt; 7, it requests scene 1 of
    /// lishudaguan + 1. A game that is neither idle nor playing is quit before the new scene opens.
    /// If neither branch applies, no scene opens, but the cleanup below still runs.
    /// </summary>
    void on_nextScene()
    {
        #region
        if (Zoo6.singleton.currSceneInfo.info2.guankaid + 1 < 9) //最大关卡是8
        {
            if (!App.singleton.isDoNothing && !App.singleton.isPlaying)
            {
                App.singleton.quit();
            }
            GO.visible(gameOverPanel, false);
          
            SceneInfo s = MonkeySceneManager.G_MonkeySceneManager.Get_SceneInfo(Zoo6.singleton.currSceneInfo.lishudaguan.ToString(), Zoo6.singleton.currSceneInfo.info2.guankaid + 2);

            Zoo6.singleton.openScene(s);
        }
        else if (Zoo6.singleton.guankaid + 1 == 9 && Zoo6.singleton.daguanid < 7) //最大大关是8，当前大关是前一关
        {
            if (!App.singleton.isDoNothing && !App.singleton.isPlaying)
            {
                App.singleton.quit();
            }
            GO.visible(gameOverPanel, false);
          
            //下一大关，根据大关来获取场景
            SceneInfo s = MonkeySceneManager.G_MonkeySceneManager.Get_SceneInfo((Zoo6.singleton.currSceneInfo.lishudaguan + 1).ToString(), 1);
            Zoo6.singleton.openScene(s);
        }


        // Runs for every branch, clearing the stars on the game over panel.
        GameObject.Find("gameoverwin/xingxings").GetComponent<showxingxing>().RemoveAll();

        #endregion
        MonkeySceneManager.G_MonkeySceneManager.ShowNormalShopView_0();
        //BigScene
        if (scenePanel == null)
        {
            scenePanel = transform.Find("scenePanel");
        }

        // Turns the BigScene Move flags back on; gotoMainPanel sets gongneng to false.
        scenePanel.Find("BigScene").GetComponent<Move>().gongneng = true;
        scenePanel.Find("BigScene").GetComponent<Move>().isTouch = true;
    }

    /// <summary>
    /// A paused game is quit after the panels are reset. ShowMenuScene is called again after
    /// HideAllScene, so the menu scene is the last one shown.
    /// </summary>
    void on_gotoMenu()
    {
        MonkeySceneManager.G_MonkeySceneManager.ShowMenuScene();

        gotoMainMenu();
        if (App.singleton.isPause)
        {
            App.singleton.quit();
        }



        MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
        MonkeySceneManager.G_MonkeySceneManager.ShowMenuScene();
    }

    /// <summary>
    /// Shows level selection over the background, turns on BigScene's Move, and quits a game that
    /// is paused.
    /// </summary>
    void on_gotoScenePanle()
    {
        GO.visible(gameOverPanel, false);
        GO.visible(pausePanel, false);
        GO.visible(mainPanel, false);
        GO.visible(background, true);
        MonkeySceneManager.G_MonkeySceneManager.ShowNormalSceneObj();
        scenePanel.Find("BigScene").GetComponent<Move>().gongneng = true;
        GO.visible(scenePanel, true);
        if (App.singleton.isPause)
        {
            App.singleton.quit();
        }
    }

    /// <summary>
    /// Sets the main gold display to 0 and requests a close-then-open of the door. When passLevel
    /// is -1, the current scene is reopened through openScene1 with shop view 2. Otherwise App is
    /// quit and played again, with every panel hidden. In both cases the stars are reset and
    /// RedBian is hidden.
    /// </summary>
    void on_restart()
    {
        MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
        Zoo6UI.singleton.setmainGold(0);
        KaiGuanMen();
        if (Zoo6.singleton.currSceneInfo.passLevel == -1)
        {
            MonkeySceneManager.G_MonkeySceneManager.ShowNormalShopView_2();
            GO.visible(pausePanel, false);
            GO.visible(gameOverPanel, false);
            App.singleton.quit();
            Zoo6.singleton.openScene1(Zoo6.singleton.currSceneInfo);
        }
        else
        {
            MonkeySceneManager.G_MonkeySceneManager.ShowNormalShopView_0();
            GO.visible(pausePanel, false);
            GO.visible(gameOverPanel, false);
            GO.visible(mainPanel, false);
            GO.visible(background, false);
            App.singleton.quit();
            App.singleton.play();
        }

        Zoo6UI.singleton.xingxingInit();
        Zoo6UI.singleton.RedBian.enabled=false;
        GO.visible(Zoo6UI.singleton.RedBian.transform,false);
    }


    void on_fenxiang()
    {
        monkeyMoney.UMShareAPP(m_shareContent);
    }

    void on_shareQQkongjian()
    {
        monkeyMoney.ShareQQkongjian(m_shareContent);
    }

    void on_shareQQWeibo()
    {
        monkeyMoney.ShareQQWeibo(m_shareContent);
    }

    void on_shareWeibo()
    {
        monkeyMoney.ShareWeibo(m_shareContent);
    }
    #endregion

    #region animationDoor

    /// <summary>
    /// With quickmen set, the opening plays at speed 100 and the sound is skipped; otherwise it
    /// plays at speed 2 with the sound. Closing plays at speed 4. In a kaiguan sequence, the first
    /// frame starts the closing, later frames add up deltaTime, and after 0.5 s kai is set, so the
    /// opening starts on the following frame. At 60 fps that wait is about 30 frames.
    /// </summary>
    void Update()
    {
        if (kai)
        {
            Animation animation = GameObject.Find("guanmen").animation;
            if (quickmen)
            {
                quickmen = false;
                animation["kaimendonghua"].speed = 100;
            }
            else
            {
                animation["kaimendonghua"].speed = 2;
                animation.gameObject.audio.Play();
            }
            animation.Play("kaimendonghua");
            kai = false;
        }
        else if (guan)
        {
            Animation animation = GameObject.Find("guanmen").animation;
            animation["guanmendonghua"].speed = 4;
            animation.Play("guanmendonghua");
            guan = false;
        }
        else if (kaiguan)
        {
            if (kaiguanNeedsClose)
            {
                Animation animation = GameObject.Find("guanmen").animation;
                animation["guanmendonghua"].speed = 4;
                animation.Play("guanmendonghua");
                kaiguanNeedsClose = false;
            }
            else
            {
                kaiguanWait += Time.deltaTime;
                if (kaiguanWait >= 0.5)
                {
                    kai = true;
                    kaiguan = false;
                    kaiguanNeedsClose = true;
                    kaiguanWait = 0;
                }
            }
        }

        // Each counter below follows the same pattern; only the objects shown differ.
        if (backmainmenu > 0)
        {
            if (backmainmenu > 41)
            {
                backmainmenu = -1;
                GO.visible(GameObject.Find("_ChengJiuBack"), true);

            }
            backmainmenu++;
        }

        if (backmainmenu2 > 0)
        {
            if (backmainmenu2 > 41)
            {
                backmainmenu2 = -1;
                GO.visible(GameObject.Find("_SceneBack"), true);
            }
            backmainmenu2++;
        }


        if (backmainmenu3 > 0)
        {
            if (backmainmenu3 > 41)
            {
                backmainmenu3 = -1;
                GO.visible(GameObject.Find("_Shop2Back"), true);
                GO.visible(GameObject.Find("_Shop2GotoShop1"), true);

                GO.visible(GameObject.Find("StartWuXian"), true);

            }
            backmainmenu3++;
        }
    }

    /// <summary>
    /// Only raises the request; Update closes the door, waits 0.5 s and reopens it.
    /// </summary>
    public void KaiGuanMen()
    {
        kaiguan = true;
    }
    
    #endregion

    #region pausePanel
    /// <summary>
    /// 游戏中暂停菜单
    /// </summary>
    void on_Zoo4pause()
    {
        // Acts only when App is not already paused, so a second press does nothing. It sets the
        // pause mode, closes the door, pauses, and shows the pause panel.
        if (!App.singleton.isPause)//暂停
        {
            App.str = "pause";
            GuanMen();
            App.singleton.pause();
            MonkeySceneManager.G_MonkeySceneManager.ShowPausePanel();
            GO.visible(pausePanel, true);
            GO.visible(background, true);
        }
    }

    public void GuanMen()
    {
        guan = true;
    }
    /// <summary>
    /// 恢复
    /// </summary>
    void on_resume()
    {
        // Undoes on_Zoo4pause. KaiMen is called without setting quickmen, so the door opens at
        // speed 2 with sound, unless a quickmen request is still pending.
        MonkeySceneManager.G_MonkeySceneManager.HidePausePanel();

        KaiMen();
        App.str = "game";
        App.singleton.resume();
        GO.visible(pausePanel, false);
        GO.visible(background, false);
    }
    public void KaiMen()
    {
        kai = true;
    }

    /// <summary>
    /// Turns sound on: volume 1, the "_shengyin_off" icon hidden and not clickable, "_shengyin_on"
    /// shown and clickable. Either icon may be absent, which the null checks allow. on_shengyin_on
    /// mirrors this with volume 0.
    /// </summary>
    void on_shengyin_off()
    {
        App.singleton.GetComponent<AudioSource>().volume = 1;
        GameObject g = GameObject.Find("_shengyin_off");
        if (g != null)
        {
            g.renderer.enabled = false;
            g.collider.enabled = false;
        }
        GameObject g1 = GameObject.Find("_shengyin_on");
        if (g1 != null)
        {
            g1.renderer.enabled = true;
            g1.collider.enabled = true;
        }
       
        shengyinkaiguan = true;
    }

    void on_shengyin_on()
    {
        App.singleton.GetComponent<AudioSource>().volume = 0;
        GameObject g = GameObject.Find("_shengyin_on");
        if (g != null)
        {
            g.renderer.enabled = false;
            g.collider.enabled = false;
        }
        GameObject g1 = GameObject.Find("_shengyin_off");
        if (g1 != null)
        {
            g1.renderer.enabled = true;
            g1.collider.enabled = true;
        }
        shengyinkaiguan = false;
    }

    /// <summary>
    /// When SceneManager.singleton.wuxian is true, it opens the scene on the pressed button with a
    /// quick door opening and sets the mode strings to "wuxian" and "shop2". Otherwise it shows
    /// startPanel through ShowActiveGameObj and switches off every collider under startPanel, so
    /// nothing behind can be pressed. on_JHback turns those colliders back on.
    /// </summary>
    void on_wuxian(Button3d b)
    {
        if (SceneManager.singleton.wuxian)
        {
            MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
            MonkeySceneManager.G_MonkeySceneManager.ShowNormalShopView_2();

            Zoo6UI.singleton.banben = "wuxian";
            App.str = "shop2";
            quickmen = true;
            KaiMen();
            GO.visible(startPanel, false);
            Zoo6.singleton.openScene1(b.GetComponent<SceneInfo>());

            monkeyMoney.MobclickAgentEvent("enter_wujin");
        }
        else
        {
            MonkeySceneManager.G_MonkeySceneManager.ShowActiveGameObj(startPanel);
            Collider[] c = startPanel.GetComponentsInChildren<Collider>();

            for (int i = 0; i < c.Length; i++)
            {
                c[i].enabled = false;
            }
        }
    }

    void on_JHback()
    {
        MonkeySceneManager.G_MonkeySceneManager.HideActiveGameObj();
        Collider[] c = startPanel.GetComponentsInChildren<Collider>();

        for (int i = 0; i < c.Length; i++)
        {
            c[i].enabled = true;
        }
    }

    #endregion

    #region startPanel
    /// <summary>
    /// Enters level mode with banben "guanka", App.str "scene" and a quick door opening. With a
    /// scenePanel, BigScene's Move is set up and shown while the renderers under "Scene1" are
    /// hidden. Without one, play starts directly on the main panel.
    /// </summary>
    void on_start()
    {
        MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
        MonkeySceneManager.G_MonkeySceneManager.ShowNormalSceneObj();
        MonkeySceneManager.start_num++;

        Zoo6UI.singleton.banben = "guanka";
        App.str = "scene";
        quickmen = true;
        KaiMen();

        if (scenePanel != null)
        {
            scenePanel.Find("BigScene").GetComponent<Move>().Init();
            scenePanel.Find("BigScene").GetComponent<Move>().gongneng = true;
            scenePanel.Find("BigScene").GetComponent<Move>().isTouch = true;
            Move.singleton.Show();
            GO.visibleRenderer(scenePanel.Find("Scene1"), false);
        }
        else
        {
            GO.visible(mainPanel, true);
            GO.visible(background, false);

            App.singleton.play();
        }
        monkeyMoney.MobclickAgentEvent("enter_guanka");
    }
    /// <summary>
    /// Cleans up by mode: "wuxian" removes the items, any other mode removes the stars. It then
    /// hides RedBian, turns BigScene's Move back on, and returns through on_gotoMenu.
    /// </summary>
    void on_BackMenu()
    {
        if (Zoo6UI.singleton.banben == "wuxian")//消除无限板
        {
            ItemManager.singleton.RemoveAll();
        }
        else
        {
            showxingxing.singleton.RemoveAll();
        }
        Zoo6UI.singleton.RedBian.enabled = false;
        GO.visible(Zoo6UI.singleton.RedBian.transform, false);
        if (scenePanel == null)
        {
            scenePanel = transform.Find("scenePanel");
        }
        scenePanel.Find("BigScene").GetComponent<Move>().gongneng = true;
        scenePanel.Find("BigScene").GetComponent<Move>().isTouch = true;
        on_gotoMenu();
    }
    /// <summary>
    /// Sets mode "help", pauses, and shows the revival panel with Di2 hidden, leaving Di1, whose
    /// numbers ShowInfo fills in.
    /// </summary>
    public void gotoRenascencePanel()
    {
        App.str = "help";
        App.singleton.pause();
        GO.visible(renascencePanel, true);
        GO.visible(renascencePanel.Find("Di2"), false);
    }

    /// <summary>
    ///  成就模块
    /// </summary>
    public void on_gotochengjiu()
    {
        // Opens the achievement screen with a quick door opening; on_ChengJiuBack clears gongneng
        // before returning to the menu.
        MonkeySceneManager.G_MonkeySceneManager.ShowChengjiubangScene();
        App.str = "chengjiu";
        quickmen = true;
        KaiMen();
        chengjiubang.GetComponent<Accomplishments>().gongneng = true;
        GO.visible(startPanel, false);
        GO.visible(chengjiubang, true);
    }

    public void on_ChengJiuBack()
    {
        chengjiubang.GetComponent<Accomplishments>().gongneng = false;
        gotoMainMenu();
    }

    /// <summary>
    /// 回到开始菜单
    /// </summary>
    public void gotoMainMenu()
    {
        // Sets mode "start", hides every other panel, and shows the start panel over the
        // background.
        App.str = "start";
        GO.visible(gameOverPanel, false);
        GO.visible(pausePanel, false);
        GO.visible(mainPanel, false);
        GO.visible(renascencePanel, false);
        GO.visible(chengjiubang, false);
        GO.visible(startPanel, true);
        GO.visible(background, true);

        // Once door "men" has moved past x = 4, both doors go back to the x and z captured in
        // Start and keep their current y.
        if (GameObject.Find("men").transform.position.x > 4f)
        {
            GameObject door = GameObject.Find("men");
            door.transform.position = new Vector3(men.x, door.transform.position.y, men.z);
            GameObject door1 = GameObject.Find("men1");
            door1.transform.position = new Vector3(men1.x, door1.transform.position.y, men1.z);
        }

        // Calls the matching sound handler so the volume and icons agree with shengyinkaiguan.
        if (shengyinkaiguan)
        {
            on_shengyin_off();
        }
        else
        {
            on_shengyin_on();
        }
    }
    #endregion

    /// <summary>
    /// In "game" mode, a successful chongsheng charges the cost, resumes play, clears pikes and
    /// items, resets the endless state, counts the revival and checks the revival achievements. If
    /// chongsheng fails, Di1 is swapped for Di2 and str becomes "chongzhi", so the next Yes goes to
    /// shop1. "shop2" mode leaves through on_Shop2GotoShop1; any other mode goes through gotoShop1.
    /// </summary>
    void on_Yes()
    {
        if (str == "chongzhi")
        {
            GO.visible(renascencePanel, false);
            GO.visible(mainPanel, false);
            MonkeySceneManager.G_MonkeySceneManager.ShowNromalShopView_1();
            Zoo6UI.singleton.on_GametoShop1();
            ItemManager.singleton.RemoveAll();
            str = "game";
        }
        else if (str == "game")
        {
            if (ItemManager.singleton.chongsheng(chongshengjinbi))
            {
                chongshengxiaohao += chongshengjinbi;
                App.str = "game";
                App.singleton.resume();
                GO.visible(renascencePanel, false);

                MonkeySceneManager.G_MonkeySceneManager.HideRenaScencePanel();
                Pike.singleton.removeAll();
                ItemManager.singleton.wuxianInit();
                ItemManager.singleton.RemoveAll();
                ItemManager.singleton.Addcount();
                Accomplishments.singleton.fuhuo++;
                fuhuochengjiu();
            }
            else
            {
                GO.visible(renascencePanel.Find("Di1"), false);
                GO.visible(renascencePanel.Find("Di2"), true);
                str = "chongzhi";
            }
        }
        else if (str == "shop2")
        {
            GO.visible(renascencePanel, false);
            Zoo6UI.singleton.on_Shop2GotoShop1();
        }
        else
        {
            GO.visible(renascencePanel, false);
            Zoo6UI.singleton.gotoShop1();
        }
    }

    /// <summary>
    /// Unlocks the first locked revival achievement whose threshold is at or below the revival
    /// count. It saves it, adds its reward, and spawns a popup with its mesh and material that
    /// plays a sound and is destroyed after DestoryTime. The break allows at most one unlock per
    /// call. Example: with locked thresholds 1 and 3 and a count of 3, only the first unlocks now.
    /// </summary>
    void fuhuochengjiu()
    {
        fuHuoAchievement[] fuhuo = MonkeySceneManager.G_MonkeySceneManager.Start_chengjiubang_fuHuo();
        if (fuhuo != null && fuhuo.Length > 0)
        {
            for (int i = 0; i < fuhuo.Length; i++)
            {
                if (!fuhuo[i].Iskey)
                {
                    if (Accomplishments.singleton.fuhuo >= fuhuo[i].fuhuo)
                    {
                        fuhuo[i].Iskey = true;
                        fuhuo[i].save();
                        Accomplishments.singleton.JieSuo(fuhuo[i].name,fuhuo[i].Iskey);
                        Accomplishments.singleton.chengjiushu++;
                        Accomplishments.singleton.chengjiujiangli += fuhuo[i].jiangli;
                        GameObject popup = Instantiate(Accomplishments.singleton.chengjiu, GameObject.Find("jiesuochengjiu").transform.position, Quaternion.identity) as GameObject;
                        popup.transform.Find("chengjiu").GetComponent<MeshFilter>().mesh = fuhuo[i].GetComponent<MeshFilter>().mesh;
                        popup.transform.Find("chengjiu").renderer.material = fuhuo[i].renderer.material;
                        popup.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                        popup.AddComponent<AudioSource>();
                        popup.audio.clip = Accomplishments.singleton.chengjiuyinxiao;
                        popup.audio.rolloffMode = AudioRolloffMode.Custom;
                        popup.audio.Play();
                        GO.visible(popup, true);
                        Destroy(popup, Accomplishments.singleton.DestoryTime);
                        break;
                    }
                }
            }
        }

    }

    /// <summary>
    /// "game" or "chongzhi" declines the revival: play resumes, Zoo6.gameover(false) ends the game,
    /// and the background index goes back to 0. "shop2" hands control back to shop2 with its
    /// buttons enabled; any other mode returns to shop0.
    /// </summary>
    void on_No()
    {

        if (str == "game" || str == "chongzhi")
        {
            App.str = "game";
            App.singleton.resume();
            GO.visible(renascencePanel, false);
            Zoo6.singleton.gameover(false);
            GameObject.Find("Dicount").GetComponent<RandomBackGround>().index = 0; //近战背景复原
            MonkeySceneManager.G_MonkeySceneManager.HideRenaScencePanel();
        }
        else if(str=="shop2")
        {
            App.str = "shop2";
            GameObject.Find("shop2").GetComponent<Shop2>().gongneng = true;
            MonkeySceneManager.G_MonkeySceneManager.ShopButtonEnbable(GameObject.Find("shop2"), true);
            GO.visible(renascencePanel, false);
        }
        else
        {
            App.str = "shop0";
            MonkeySceneManager.G_MonkeySceneManager.ShopButtonEnbable(GameObject.Find("shop0"), true);
            GO.visible(renascencePanel, false);
        }
    }

    ///<summary>
    ///  成绩显示
    /// </summary>
    void on_Board()
    {
        // Opens the score board with a quick door opening and rebuilds it through
        // ChartsBoard.Init.
        MonkeySceneManager.G_MonkeySceneManager.ShowBoardObj();
        App.str = "board";
        quickmen = true;
        KaiMen();
        GO.visible(startPanel, false);
        ChartsBoard.singleton.Init();
    }

    void on_BoardBack()
    {
        MonkeySceneManager.G_MonkeySceneManager.HideBoardObj();
        gotoMainMenu();
    }

    void on_leaderboard()
    {
        GO.visible(startPanel, false);
        GO.visible(background, true);
        // Every component under the leaderboard panel that has showLeaderboards receives the call.
        leaderboardPanel.BroadcastMessage("showLeaderboards");
    }

    /// <summary>
    /// 选择场景完成
    /// </summary>
    public void sceneSelectComplete()
    {
        // Play starts only when App is neither playing nor paused, so a paused game stays paused.
        if (scenePanel == null)
        {
            throw new Exception("scenePanel == null");
        }


        GO.visible(scenePanel, false);
        if (!App.singleton.isPlaying && !App.singleton.isPause)
        {
            App.singleton.play();
        }
    }

    /// <summary>
    /// 到场景选择面板
    /// </summary>
    public void gotoScenePanel()
    {
        if (scenePanel == null)
        {
            throw new Exception("scenePanel == null");
        }
        GO.visible(scenePanel.transform.Find("Scene1"), false);

        // The two checks run in order: a running game is paused first, then any game that is
        // neither idle nor playing is quit.
        if (!App.singleton.isPause && !App.singleton.isDoNothing)
        {
            App.singleton.pause();
        }
        if (!App.singleton.isDoNothing && !App.singleton.isPlaying)
        {
            App.singleton.quit();
        }
    }

    public void gotoScenePanel1()
    {
        GO.visible(scenePanel, false);
    }
    /// <summary>
    /// 到主面板
    /// </summary>
    public void gotoMainPanel()
    {

        // Requests a close-then-open of the door, swaps level selection for the main panel, and
        // turns off BigScene's Move.
        KaiGuanMen();
        if (scenePanel == null)
        {
            throw new Exception("scenePanel == null");
        }
        GO.visible(scenePanel, false);
        GO.visible(mainPanel, true);
        GO.visible(background, false);

        if (scenePanel == null)
        {
            scenePanel = transform.Find("scenePanel");
        }

        scenePanel.Find("BigScene").GetComponent<Move>().gongneng = false;
    }

    /// <summary>
    /// 是否第一次玩游戏
    /// </summary>
    private void firstPlayHelp()
    {
        // Saves the flag, so the next Awake reads "false" and skips the data wipe.
        if (isFirstPlay)
        {
            isFirstPlay = false;
            save();
        }
    }

    #endregion

    #region save and read
    /// <summary>
    /// The value "false" is the only one read treats as seen.
    /// </summary>
    private void save()
    {
        PlayerPrefs.SetString("firstPlay", "false");
    }

    private void read()
    {
        string s = PlayerPrefs.GetString("firstPlay");
        // Any other stored value leaves isFirstPlay at its default of true.
        if (s == "false")
        {
            isFirstPlay = false;
        }
    }
    #endregion

    public void ShowInfo()
    {
        // Resets str to "game" so on_Yes tries a revival first. The cost is (level + 1) *
        // chongshengjishu; with level 2 and 10 it is 30. The panel also shows the gold that
        // Formula converts from the score, and the player's current gold.
        str = "game";
        Formula.FormulaInfo formula = new Formula.FormulaInfo();
        chongshengjinbi = (AnimalBuilder.singleton.level + 1) * chongshengjishu;
        renascencePanel.Find("Di1/gold").GetComponent<numTexture>().NumInt = chongshengjinbi;
        renascencePanel.Find("Di1/gold").GetComponent<numTexture>().SetNumber();
        renascencePanel.Find("Di1/gaingoldtext").GetComponent<numTexture>().NumInt = formula.getScore2Gold(Zoo6.singleton.score);
        renascencePanel.Find("Di1/gaingoldtext").GetComponent<numTexture>().SetNumber();
        renascencePanel.Find("Di1/goldcountext").GetComponent<numTexture>().NumInt = ItemManager.singleton.gold;
        renascencePanel.Find("Di1/goldcountext").GetComponent<numTexture>().SetNumber();
    }

    #region 文件
    public string getPlayerInfoFileName()
    {
        return Application.persistentDataPath + "/" + playerInfoFileName;
    }
    void OnApplicationQuit()
    {

    }
    #endregion
}
