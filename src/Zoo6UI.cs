/*
 * Drives the on-screen HUD, the three shop panels and the game-over window, switching child panels
 * and telling MonkeySceneManager which scene views to show. Awake caches the numTexture digit
 * displays and hides every panel. Navigation handlers record the current screen in App.str.
 * shopstate remembers where shop1 was opened from, so on_Shop1Back can return there. During play,
 * the setters push level, score, gold and star values into the cached displays, and
 * showCustomGameOver fills in and arranges the result window.
 */
using System;
using UnityEngine;
using System.Timers;

public class Zoo6UI : MonoBehaviour {
	/// <summary>
	/// Cached once in init. The three shop displays always receive the same value from setGold.
	/// leveltexture1/2 and 4/5 are value/target pairs, while 3 and 6 show a single value when no
	/// target applies.
	/// </summary>
	private numTexture maingold;
	private numTexture goldInShop0;
	private numTexture goldInShop1;
	private numTexture goldInShop2;
	private numTexture leveltexture1;
	private numTexture leveltexture2;
	private numTexture leveltexture3;
	private numTexture leveltexture4;
	private numTexture leveltexture5;
	private numTexture leveltexture6;
	/// <summary>
	/// Set to "game", "shop0" or "shop2" when shop1 is entered. Any other value, including null
	/// before any entry, takes the last branch of on_Shop1Back.
	/// </summary>
	private string shopstate;
	/// <summary>
	/// Highest main-gold value already shown by setmainGold. It only rises there and is the
	/// baseline for computing gold increments.
	/// </summary>
	public int tempgold;
    public shanshuo RedBian;
    public string banben;
    public GameObject sanxingtubiao;
    /// <summary>
    /// Number of star slots that end() clears.
    /// </summary>
    public int maxStarCount = 3;

	protected static Zoo6UI _singleton = null;
	public static Zoo6UI singleton {
		get { return _singleton; }
	}

	/// <summary>
	/// A second instance throws, so singleton always refers to the first one. It is null until this
	/// Awake runs.
	/// </summary>
	void Awake() {
		if (_singleton != null) {
			throw new Exception();
		}
		_singleton = this;
		init ();
	}
	/// <summary>
	/// Each display is looked up by a fixed child path. All four panels are then hidden, so nothing
	/// is shown until a navigation method opens one.
	/// </summary>
	private void init() {
		leveltexture1 = transform.Find ("mainPanel/gameguanka/Num1s").GetComponent<numTexture>();
		if (leveltexture1 == null) {
			throw new Exception("leveltexture1 == null");
		}
		leveltexture2 = transform.Find ("mainPanel/gameguanka/Num2s").GetComponent<numTexture>();
		if (leveltexture2 == null) {
			throw new Exception("leveltexture2 == null");
		}
		leveltexture3 = transform.Find ("mainPanel/gamewuxian/Num3s").GetComponent<numTexture>();
		if (leveltexture3 == null) {
			throw new Exception("leveltexture3 == null");
		}
		leveltexture4 = transform.Find ("mainPanel/gameguanka/Num4s").GetComponent<numTexture>();
		if (leveltexture4 == null) {
			throw new Exception("leveltexture4 == null");
		}
		leveltexture5 = transform.Find ("mainPanel/gameguanka/Num5s").GetComponent<numTexture>();
		if (leveltexture5 == null) {
			throw new Exception("leveltexture5 == null");
		}
		leveltexture6 = transform.Find ("mainPanel/gamewuxian/Num6s").GetComponent<numTexture>();
		if (leveltexture6 == null) {
			throw new Exception("leveltexture6 == null");
		}
		maingold = transform.Find ("mainPanel/gold").GetComponent<numTexture>();
		if (maingold == null) {
			throw new Exception("maingold == null");
		}
		goldInShop0 = transform.Find ("shop0/gold").GetComponent<numTexture>();
		if (goldInShop0 == null) {
			throw new Exception("goldInShop0 == null");
		}
		goldInShop1 = transform.Find ("shop1/gold").GetComponent<numTexture>();
		if (goldInShop1 == null) {
			throw new Exception("goldInShop1 == null");
		}
		goldInShop2 = transform.Find ("shop2/gold").GetComponent<numTexture>();
		if (goldInShop2 == null) {
			throw new Exception("goldInShop2 == null");
		}
		if (transform.Find ("mainPanel") == null) {
			throw new Exception("mainPanel == null");
		}
		GO.visible(transform.Find ("shop0"), false);
		GO.visible(transform.Find ("shop1"), false);
		GO.visible(transform.Find ("shop2"), false);
		GO.visible(transform.Find ("mainPanel"), false);
	}
	/// <summary>
	/// The pressed button's SceneInfo is handed to Zoo6.openScene after shop view 0 replaces every
	/// other scene view.
	/// </summary>
	private void onScene(Button3d b) {
        App.str = "shop0";
        MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
        MonkeySceneManager.G_MonkeySceneManager.ShowNormalShopView_0();
        Zoo6.singleton.openScene(b.GetComponent<SceneInfo>());        
	}
	/// <summary>
	/// Starts an endless run with game scene A shown with (false, true), and disables Shop2's
	/// gongneng so it stays inactive during play.
	/// </summary>
	private void onStartWuXian() {
		
		MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
		MonkeySceneManager.G_MonkeySceneManager.ShowGameScene_A(false,true);

		Zoo6.singleton.InfiniteStartGame();
        transform.Find("shop2").GetComponent<Shop2>().gongneng = false;
	}
	/// <summary>
	/// Turns off BigScene's Move gongneng and isTouch before returning to the menu; on_Shop0Back
	/// turns both back on.
	/// </summary>
	private void on_SceneBack() {
        GameObject.Find("BigScene").GetComponent<Move>().gongneng = false;
        GameObject.Find("BigScene").GetComponent<Move>().isTouch = false;
        MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
        MonkeySceneManager.G_MonkeySceneManager.ShowMenuScene();
        Zoo6.singleton.gotoMainMenu();
        
	}
    private void on_SceneBack1() {
        Zoo6.singleton.gotoMainMenu();
        
    }
	/// <summary>
	/// Returns from shop1 to whatever shopstate recorded. Every branch ends with shop1 hidden.
	/// </summary>
	private void on_Shop1Back() {		
        if (shopstate == "shop0") {
            MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
            MonkeySceneManager.G_MonkeySceneManager.ShowNormalShopView_0();            
		    gotoShop0();            
		} else if (shopstate == "shop2") {
            MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
            MonkeySceneManager.G_MonkeySceneManager.ShowNormalShopView_2();
            App.str = "shop2";
            GO.visible(transform.Find("shop2"), true);
            transform.Find("shop2").SendMessage("Shop2_Init");
            transform.Find("shop2").GetComponent<Shop2>().gongneng = true;
		} else {
			// Reached for "game" and for an unset shopstate. It reopens the in-game panels with
			// gameguanka hidden and re-runs ItemInit.
			App.str = "help";
            GO.visible(GameObject.Find("renascencePanel"), true);
            GO.visible(GameObject.Find("renascencePanel/Di2"), false);
            GO.visible(GameObject.Find("mainPanel"), true);
            GO.visible(GameObject.Find("mainPanel/gameguanka"), false);
            ItemManager.singleton.ItemInit();
            GameObject.Find("Dicount").GetComponent<RandomBackGround>().ShunXu();
		}
        GO.visible (transform.Find("shop1"), false);
	}
	private void on_Shop0Back() {
		// The current scene's lishudaguan is copied into SceneManager.index before the scene panel
		// is shown.
		SceneManager.singleton.index = Zoo6.singleton.currSceneInfo.lishudaguan;
		MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
		MonkeySceneManager.G_MonkeySceneManager.ShowNormalSceneObj();
        MonkeySceneManager.G_MonkeySceneManager.ShowNormalShopView_0();
		App.str = "scene";
		GameUI.singleton.KaiGuanMen();
		Zoo6.singleton.gotoScenePanel();
        // Move is shown and initialised before its gongneng and isTouch flags are enabled.
        GameObject.Find("BigScene").GetComponent<Move>().Show();
        GameObject.Find("BigScene").GetComponent<Move>().Init();
        GameObject.Find("BigScene").GetComponent<Move>().gongneng = true;
        GameObject.Find("BigScene").GetComponent<Move>().isTouch = true;
        
	}
	/// <summary>
	/// Opened from inside a game, so no scene views change. Only shop1 appears, with its Items
	/// renderers hidden.
	/// </summary>
	public void on_GametoShop1() {
		App.str = "shop1";
		shopstate = "game";
		GO.visible(transform.Find("shop1"), true);
		GO.visibleRenderer(transform.Find ("shop1/Items"), false);
	}
	/// <summary>
	/// Shop view 0 is shown only while shop0 receives its Init message, then hidden again, leaving
	/// shop view 1 up. shopstate "shop0" makes the back button return to shop0.
	/// </summary>
	private void on_GotoShop1 () {
        
		MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
		MonkeySceneManager.G_MonkeySceneManager.ShowNromalShopView_1();
        monkeyMoney.MobclickAgentEvent("buyCoin");
		App.str = "shop1";
		GO.visible(transform.Find("shop0"), false);
		GO.visible(transform.Find("shop1"), true);
		GO.visibleRenderer(transform.Find ("shop1/Items"), false);
        MonkeySceneManager.G_MonkeySceneManager.ShowNormalShopView_0();
		transform.Find ("shop0").SendMessage("Init");
        MonkeySceneManager.G_MonkeySceneManager.HideNormalShopView_0();
		shopstate = "shop0";
	}
	/// <summary>
	/// HideAllScene followed by ShowMenuScene at the end leaves the menu as the only scene view
	/// shown.
	/// </summary>
	private void on_Shop2Back() {
        MonkeySceneManager.G_MonkeySceneManager.ShowMenuScene();

        
        App.str = "start";
		GO.visible(transform.Find("shop2"), false);
		Zoo6.singleton.gotoMainMenu();
        transform.Find("shop2").GetComponent<Shop2>().gongneng = false;
        MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
        MonkeySceneManager.G_MonkeySceneManager.ShowMenuScene();
	}
	/// <summary>
	/// Records "shop2" so on_Shop1Back reopens and re-inits shop2. Shop2's gongneng is off while
	/// shop1 is up.
	/// </summary>
	public void on_Shop2GotoShop1() {
		MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
		MonkeySceneManager.G_MonkeySceneManager.ShowNromalShopView_1();
		App.str = "shop1";
		GO.visible(transform.Find("shop2"), false);
		GO.visible(transform.Find("shop1"), true);
		GO.visibleRenderer(transform.Find ("shop1/Items"), false);
		shopstate = "shop2";
        transform.Find("shop2").GetComponent<Shop2>().gongneng = false;
	}
	public void gotoScenePanel() {
		GO.visible(transform.Find("shop0"), false);
	}
	/// <summary>
	/// Only when banben is "wuxian" is shop view 0 shown around the Init message and hidden
	/// afterwards. Otherwise scene views are left as they are. The shou and shou2 renderers are
	/// disabled after Init.
	/// </summary>
	public void gotoShop0() {
        if (singleton.banben == "wuxian") {
            MonkeySceneManager.G_MonkeySceneManager.ShowNormalShopView_0();
        }
        App.str = "shop0";
		GO.visible(transform.Find("shop0"), true);
		transform.Find("shop0").SendMessage ("Init");
        transform.Find("shop0/shou2").renderer.enabled = false;
        transform.Find("shop0/shou").renderer.enabled = false;
        if (singleton.banben == "wuxian") {
            MonkeySceneManager.G_MonkeySceneManager.HideNormalShopView_0(); 
        }
       
        
	}
	/// <summary>
	/// Game scene A is shown for the duration of Shop2_Init and hidden once gongneng is enabled.
	/// </summary>
	public void gotoShop2() {
        MonkeySceneManager.G_MonkeySceneManager.HideAllScene();
        MonkeySceneManager.G_MonkeySceneManager.ShowNormalShopView_2();
        MonkeySceneManager.G_MonkeySceneManager.ShowGameScene_A(true,false);
		App.str = "shop2";
		GO.visible(transform.Find("shop2"), true);
        transform.Find("shop2").GetComponent<Shop2>().Shop2_Init();
        transform.Find("shop2").GetComponent<Shop2>().gongneng = true;
        MonkeySceneManager.G_MonkeySceneManager.HideGameScene_A();
        
    }
	/// <summary>
	/// on_GotoShop1 sets App.str to "shop1" again and records shopstate "shop0".
	/// </summary>
	public void gotoShop1() {
		App.str = "shop1";
		on_GotoShop1 ();
	}
	public void gotoMainPanel() {
		GO.visible(transform.Find("shop0"), false);
		GO.visible(transform.Find("shop2"), false);
	}
	public void hideMainPanel() {
		GO.visible(transform.Find("mainPanel"), false);
	}

	/// <summary>
	/// Joins the decimal text of daguanid+1 and guankaid, then parses the result. For example,
	/// daguanid 1 and guankaid 5 give "2"+"5" = 25, and daguanid 0 and guankaid 12 give 112.
	/// </summary>
	public void setSceneName(int daguanid, int guankaid) {
		transform.Find ("mainPanel/gameguanka/sceneName/Nums").GetComponent<numTexture>().NumInt = int.Parse ((daguanid + 1).ToString () + guankaid.ToString());
		transform.Find ("mainPanel/gameguanka/sceneName/Nums").GetComponent<numTexture>().SetNumber();
	}
	public void setSceneName() {
		transform.Find ("mainPanel/gameguanka/sceneName").GetComponent<TextMesh>().text = String.Empty;
	}
	/// <summary>
	/// A passLevel of -1 selects single-value mode, with only leveltexture3 shown and the xiegang2
	/// slash hidden. Otherwise l and maxL are shown on either side of the slash.
	/// </summary>
	public void setLevel(int l, int maxL) {
		if (Zoo6.singleton.currSceneInfo.passLevel == -1) {
			GO.visible(leveltexture3, true);
			GO.visible(leveltexture1, false);
			GO.visible(leveltexture2, false);
			transform.Find("mainPanel/gameguanka/xiegang2").GetComponent<Renderer>().enabled = false;
			leveltexture3.NumInt = l;
			leveltexture3.SetNumber();
		} else {
			GO.visible(leveltexture3, false);
			GO.visible(leveltexture1, true);
			GO.visible(leveltexture2, true);
			transform.Find("mainPanel/gameguanka/xiegang2").GetComponent<Renderer>().enabled = true;
			leveltexture1.NumInt = l;
			leveltexture1.SetNumber();
			// Once l is positive, Enlarge.b on Num1s is switched off. Nothing here switches it
			// back on.
			if (l > 0) {
				transform.Find ("mainPanel/gameguanka/Num1s").GetComponent<Enlarge>().b = false;
			}
			leveltexture2.NumInt = maxL;	
			leveltexture2.SetNumber();
		}
	}

	public void setGold(int g) {
		goldInShop0.NumInt = g;
		goldInShop0.SetNumber();
		goldInShop1.NumInt = g;
		goldInShop1.SetNumber();
		goldInShop2.NumInt = g;
		goldInShop2.SetNumber();
	}
	/// <summary>
	/// The main display shows score/10 with integer division and only updates when that value
	/// exceeds tempgold. For example, with tempgold 12, a score of 157 gives 15; in passLevel -1
	/// mode this adds 3 to ItemManager gold, then tempgold becomes 15. A score of 0 writes 0 and
	/// leaves tempgold as it was.
	/// </summary>
	public void setmainGold(int score) {
		if (score == 0) {
			maingold.NumInt = 0;
			maingold.SetNumber();
		} else {
			maingold.NumInt = score / 10;
			if (maingold.NumInt > tempgold) {
				if (Zoo6.singleton.currSceneInfo.passLevel == -1) {
					ItemManager.singleton.addGold(maingold.NumInt - tempgold);
				}
				tempgold = maingold.NumInt;
				maingold.SetNumber();
			}
		}
	}

	/// <summary>
	/// Only items A, B, C and E are checked.
	/// </summary>
	public void showItemIsLock() {
		setItemIsLock ("A");
		setItemIsLock ("B");
		setItemIsLock ("C");
		setItemIsLock ("E");
	}
	/// <summary>
	/// Exactly one of the two is shown: the item, or its "suo_Item" counterpart when info.isLock is
	/// true.
	/// </summary>
	public void setItemIsLock(string name) {
		Item item = transform.Find ("mainPanel/items/_Item" + name).GetComponent<Item>();
		if (!item.info.isLock) {
			GO.visible(transform.Find ("mainPanel/items/_Item" + name), true);
			GO.visible(transform.Find ("mainPanel/suo_Item" + name), false);
		} else {
			GO.visible(transform.Find ("mainPanel/items/_Item" + name), false);
			GO.visible(transform.Find ("mainPanel/suo_Item" + name), true);
		}
	}
	/// <summary>
	/// Shows the count. When it reaches the scene's maxAttackCount, it enables RedBian and plays
	/// its audio. Any other count disables RedBian and hides its transform.
	/// </summary>
	public void setPikeState(int animalCount) {
		transform.Find ("mainPanel/Numcount2").GetComponent<numTexture>().NumInt = animalCount;
		transform.Find ("mainPanel/Numcount2").GetComponent<numTexture>().SetNumber();

		if (animalCount > 0) {
			transform.Find ("mainPanel/Numcount2").GetComponent<Enlarge>().b = false;
		}

        if (animalCount == Zoo6.singleton.currSceneInfo.maxAttackCount) {
            RedBian.enabled = true;
            RedBian.GetComponent<AudioSource>().Play();
            //如果帮助图标第一次显示，保存内存
            if (!ItemManager.singleton.ItemMessage) {
                
                GameObject.Find("shou4").GetComponent<shanshuo>().enabled = true;
                ItemManager.singleton.saveItemMessage();
 
            }
           
        } else {
            RedBian.enabled = false;
            GO.visible(RedBian.transform, false);
        }
	}
	public void setPikeCount(int count) {
		transform.Find ("mainPanel/Numcount1").GetComponent<numTexture>().NumInt = count;
		transform.Find ("mainPanel/Numcount1").GetComponent<numTexture>().SetNumber();
	}

	/// <summary>
	/// A nextScore of -1 selects single-value mode on leveltexture6. Otherwise score and nextScore
	/// are shown, and star slots 0..starCount-1 switch to the xingxing texture. Only a slot with
	/// exactly one child is changed.
	/// </summary>
	public void setScore(int score, int nextScore,int starCount) {
		if (nextScore == -1) {
			GO.visible(leveltexture6, true);	
			GO.visible(leveltexture4, false);	
			GO.visible(leveltexture5, false);
			transform.Find ("mainPanel/gameguanka/xiegang1").GetComponent<Renderer>().enabled = false;
			leveltexture6.NumInt = score;
			leveltexture6.SetNumber();
		} else {
			GO.visible(leveltexture6, false);	
			GO.visible(leveltexture4, true);	
			GO.visible(leveltexture5, true);
			transform.Find ("mainPanel/gameguanka/xiegang1").GetComponent<Renderer>().enabled = true;
			leveltexture4.NumInt = score;
			leveltexture4.SetNumber();
			leveltexture5.NumInt = nextScore;
			leveltexture5.SetNumber();
			for (int i = 0; i < starCount; i++) {
				Transform starBG = transform.Find ("mainPanel/gameguanka/star" + i);
				if (starBG.childCount == 1) {
					starBG.FindChild("xingxing3").renderer.material.mainTexture = SceneManager.singleton.xingxing;
				}
			}
		}
	}
	/// <summary>
	/// Resets star slots 0-2 to the xingxinghui texture, the counterpart of the texture setScore
	/// applies.
	/// </summary>
	public void xingxingInit() {
		for (int i = 0; i < 3; i++) {
			Transform starBG = transform.Find ("mainPanel/gameguanka/star" + i);
			if (starBG.childCount == 1) {
				starBG.FindChild("xingxing3").renderer.material.mainTexture = SceneManager.singleton.xingxinghui;
			}
		}
	}
	/// <summary>
	/// Destroys any "xingxing2(Clone)" child in each of the maxStarCount star slots, then sets
	/// Zoo6.index to 1.
	/// </summary>
	public void end() {
		for (int i = 0; i < maxStarCount; i++) {
			Transform starBG = transform.Find ("mainPanel/gameguanka/star" + i);
			if (starBG.Find ("xingxing2(Clone)") != null) {
				Destroy(starBG.Find ("xingxing2(Clone)").gameObject);
			}
		}
		Zoo6.singleton.index = 1;
	}

    public void showCustomGameOver(bool isVictory, int awardGold, int score2Gold) {
        MonkeySceneManager.G_MonkeySceneManager.ShowResultScene();
        hideMainPanel ();
        // Random.Range with int bounds returns 0..99, so ShowAWFull runs for 30 of the 100 values,
        // and only when the stored delGuangGao flag is false.
        int suiji = UnityEngine.Random.Range(0, 100);
        bool delGuangGao= Serialization.read<bool>("delGuangGao");
        if (suiji < 30&&!delGuangGao)
        {
            PluginIOS.ShowAWFull();
        }
		Zoo6 z = Zoo6.singleton;
		SceneInfo info =  z.currSceneInfo;
		GameObject myGameOverWin = GameObject.Find ("gameoverwin");
		int awardGold2 = 0;

		if(myGameOverWin == null) {
			throw new Exception("myGameOverWin == null");
		}

		// The score2Gold argument only decides zero versus non-zero. Otherwise it is recomputed as
		// (score + score/100*chengjiujiangli)/10. For example, score 1234 with chengjiujiangli 5
		// gives 1234/100=12, 12*5=60, and (1234+60)/10=129.
		if (score2Gold == 0) {
			myGameOverWin.transform.Find("jilv_text").GetComponent<numTexture>().NumInt = 0;
		} else {
            score2Gold = (Zoo6.singleton.score + Zoo6.singleton.score / 100 * Accomplishments.singleton.chengjiujiangli) / 10;
            myGameOverWin.transform.Find("jilv_text").GetComponent<numTexture>().NumInt = (Zoo6.singleton.score + Zoo6.singleton.score / 100 * Accomplishments.singleton.chengjiujiangli) / 10;
		}
		myGameOverWin.transform.Find("jilv_text").GetComponent<numTexture>().SetNumber();
        // Level-mode victory shows awardGold*starCount; endless mode (passLevel -1) shows
        // chongshengxiaohao; any other case shows 0.
        if (isVictory && info.passLevel != -1) {
            awardGold2 = info.awardGold * info.starCount;
            myGameOverWin.transform.Find("jiangli_text").GetComponent<numTexture>().NumInt = awardGold2;
            myGameOverWin.transform.Find("jiangli_text").GetComponent<numTexture>().SetNumber();
            
		} else if(info.passLevel == -1){
            myGameOverWin.transform.Find("jiangli_text").GetComponent<numTexture>().NumInt = GameUI.singleton.chongshengxiaohao;
			myGameOverWin.transform.Find ("jiangli_text").GetComponent<numTexture>().SetNumber();
		} else {
			myGameOverWin.transform.Find ("jiangli_text").GetComponent<numTexture>().NumInt = 0;
			myGameOverWin.transform.Find ("jiangli_text").GetComponent<numTexture>().SetNumber();
		}
		myGameOverWin.transform.Find ("jilv_chengjiulevel").GetComponent<numTexture>().NumInt = Accomplishments.singleton.chengjiushu;
		myGameOverWin.transform.Find ("jilv_chengjiulevel").GetComponent<numTexture>().SetNumber();
		myGameOverWin.transform.Find ("jilv_chengjiuscore").GetComponent<numTexture>().NumInt = Zoo6.singleton.score / 100 * Accomplishments.singleton.chengjiujiangli;
		myGameOverWin.transform.Find ("jilv_chengjiuscore").GetComponent<numTexture>().SetNumber();
		myGameOverWin.transform.Find ("jilv_score").GetComponent<numTexture>().NumInt = Zoo6.singleton.score + Zoo6.singleton.score / 100 * Accomplishments.singleton.chengjiujiangli;
		myGameOverWin.transform.Find ("jilv_score").GetComponent<numTexture>().SetNumber();
		// The total is score2Gold + awardGold2 - chongshengxiaohao, floored at 0. For example, 129
		// + 0 - 150 shows 0.
		if (GameUI.singleton.chongshengxiaohao >= score2Gold + awardGold2) {
            myGameOverWin.transform.Find("zongji_text").GetComponent<numTexture>().NumInt = 0;
			myGameOverWin.transform.Find ("zongji_text").GetComponent<numTexture>().SetNumber();
		} else{
            myGameOverWin.transform.Find("zongji_text").GetComponent<numTexture>().NumInt = score2Gold + awardGold2 - GameUI.singleton.chongshengxiaohao;
			myGameOverWin.transform.Find ("zongji_text").GetComponent<numTexture>().SetNumber();
		}
        // Only the achievement-bonus share is added to stored gold, as
        // score/100*chengjiujiangli/10. In the example above that is 60/10 = 6. zongji2_text then
        // shows the resulting total.
        ItemManager.singleton.addGold(Zoo6.singleton.score / 100 * Accomplishments.singleton.chengjiujiangli / 10);
		myGameOverWin.transform.Find("zongji2_text").GetComponent<numTexture>().NumInt = ItemManager.singleton.gold;
		myGameOverWin.transform.Find("zongji2_text").GetComponent<numTexture>().SetNumber();
		
		// There are three layouts: victory; a loss with banben "guanka", which offers restart; and
		// every other loss, which shows JieSuan and fuhuoxiaohao.
		if (isVictory) {
			GO.visible(myGameOverWin.transform.Find("chenggong_shibai"),true);
			myGameOverWin.transform.Find ("chenggong_shibai/_nextScene").GetComponent<Button3d>().enabled = true;
			myGameOverWin.transform.Find ("_restart").GetComponent<Button3d>().enabled = false;
			GO.visible(myGameOverWin.transform.Find ("_restart"), false);
			GO.visible(myGameOverWin.transform.Find ("shibai"), false);
			GO.visible(myGameOverWin.transform.Find ("JieSuan"), false);
			GO.visible(myGameOverWin.transform.Find ("ssss/guoguanjiangli"), true);
			GO.visible(myGameOverWin.transform.Find ("ssss/fuhuoxiaohao"), false);
			GO.visible(myGameOverWin.transform.Find ("zhuganman"), false);
			myGameOverWin.transform.Find("chenggong_shibai/shengli3").GetComponent<Animation>().Play();
			
			// Spawn points are chosen by starCount 1-3. A starCount of 0 skips Showxinxing
			// entirely.
			Transform[] parent = null;
			if (z.currSceneInfo.starCount == 3) {
				parent = new Transform[3];
				parent[0] = myGameOverWin.transform.Find("xingxings/xingxingshengchengdian4");
				parent[1] = myGameOverWin.transform.Find("xingxings/xingxingshengchengdian1");
				parent[2] = myGameOverWin.transform.Find("xingxings/xingxingshengchengdian5");
			} else if (z.currSceneInfo.starCount == 2) {
				parent = new Transform[2];
				parent[0] = myGameOverWin.transform.Find("xingxings/xingxingshengchengdian2");
				parent[1] = myGameOverWin.transform.Find("xingxings/xingxingshengchengdian3");
			} else if (z.currSceneInfo.starCount == 1) {
				parent = new Transform[1];
				parent[0] = myGameOverWin.transform.Find("xingxings/xingxingshengchengdian1");
			}
			if (z.currSceneInfo.starCount != 0) {
				myGameOverWin.transform.Find ("xingxings").GetComponent<showxingxing>().Showxinxing(isVictory, parent);
			}
		} else if(!isVictory && banben == "guanka"){
			GO.visible(myGameOverWin.transform.Find ("_restart"), true);
			myGameOverWin.transform.Find ("chenggong_shibai/_nextScene").GetComponent<Button3d>().enabled = false;
			myGameOverWin.transform.Find ("_restart").GetComponent<Button3d>().enabled = true;
			GO.visible(myGameOverWin.transform.Find("chenggong_shibai"), false);
			GO.visible(myGameOverWin.transform.Find ("JieSuan"), false);
			GO.visible(myGameOverWin.transform.Find ("ssss/guoguanjiangli"), true);
			GO.visible(myGameOverWin.transform.Find ("ssss/fuhuoxiaohao"), false);
			GO.visible(myGameOverWin.transform.Find ("zhuganman"), true);
		} else {
			GO.visible(myGameOverWin.transform.Find ("JieSuan"), true);
			myGameOverWin.transform.Find ("chenggong_shibai/_nextScene").GetComponent<Button3d>().enabled = false;
			myGameOverWin.transform.Find ("_restart").GetComponent<Button3d>().enabled = true;
			GO.visible(myGameOverWin.transform.Find("chenggong_shibai"), false);
			GO.visible(myGameOverWin.transform.Find ("shibai"), false);
			GO.visible(myGameOverWin.transform.Find ("ssss/guoguanjiangli"), false);
			GO.visible(myGameOverWin.transform.Find ("ssss/fuhuoxiaohao"), true);
			GO.visible(myGameOverWin.transform.Find ("zhuganman"), true);
		}
	}
}
