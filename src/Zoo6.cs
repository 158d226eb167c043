/*
 * Singleton MonoBehaviour that runs one round of play from level selection to settlement.
 * openScene or openScene1 stores the chosen SceneInfo in currSceneInfo, and both start methods
 * (startGame for levels, InfiniteStartGame for the endless variant) read it, so one of those must
 * run first. During play, calculateScore and lianji add to the score property; every positive
 * assignment checks achievements, and currStarCount turns the score into stars. gameover and
 * onQuit end the round, settle gold, records and PlayerPrefs, and clear the MonkeyStoreGame
 * g_isGameing flag that startGame sets.
 */
using UnityEngine;
using System;

/// <summary>
/// 游戏的核心。<br/>
/// 负责整个游戏的初始化，开始游戏，暂停游戏，继续游戏，结束游戏，游戏场景切换。<br/>
/// 可设置关卡参数（<see cref="SceneInfo"/>），可设置动物的升级公式参数（<see cref="Formula"/>）。<br/>
/// 动物组件（<see cref="Animal"/>）等等其他数据类的很多值的修改都由此脚本处理而成。<br/>
/// 它是整个游戏的入口。<br/>
/// </summary>
public class Zoo6 : MonoBehaviour {
	
	/// <summary>
	/// 单例
	/// </summary>
	protected static Zoo6 _singleton = null;
	
	/// <summary>
	/// 仅提供get，返回单例<see cref="Zoo6"/>。
	/// </summary>
	public static Zoo6 singleton {
		// Returns null until the first Zoo6's Awake has run.
		get {
			return _singleton;
		}
	}
	
	/// <summary>
	/// 动物的信息
	/// </summary>
	public Animal.Info animalInfo;
	/// <summary>
	/// 当前游戏场景(地图)的信息
	/// </summary>
	public SceneInfo.Info sceneInfoInfo;
	/// <summary>
	/// 当前选中的游戏场景（地图）
	/// </summary>
	public SceneInfo currSceneInfo;
	/// <summary>
	/// 当前游戏场景（地图）
	/// </summary>
	public GameObject sceneGO;
	
	/// <summary>
	/// Set together with guankaid only in openScene, copied from the selected SceneInfo.
	/// </summary>
	public int daguanid;
	public int guankaid;
	
	/// <summary>
	/// 当前分数，通过<see cref="score"/>读写。
	/// </summary>
	[System.NonSerialized]
	private int _score;
	
	/// <summary>
	/// Backing field for tempscore, whose setter also drives gold effects.
	/// </summary>
	private int _tempscore;
	
	/// <summary>
	/// Achievement entries fetched once in Start; scorechengjiu does nothing while this is still
	/// null.
	/// </summary>
	private ScoreAchievement[] sa;
	
	/// <summary>
	/// 动物升级的参数
	/// </summary>
	public Formula.FormulaInfo formulaInfo;
	
	private static System.Action<bool> al;
	/// <summary>
	/// Starts at 1; calculateScore raises it by at most one per call, e.g. with cengshuzengliang 10
	/// a level of 11 moves it from 1 to 2, and a level of 25 needs two more calls to reach 3.
	/// </summary>
	public int index=1;
	
	/// <summary>
	/// 游戏初始化都在这里。
	/// </summary>
	private void Awake() {
		// A second Zoo6 throws here, so only one instance ever registers.
		if (_singleton != null) {
			throw new System.Exception();
		}
		_singleton = this;
		
		// Runs in Awake so animalInfo and sceneInfoInfo are ready before any Start method reads
		// them.
		this.init();
	}
	
	private void init() {
		animalInfo.init();
		sceneInfoInfo.init();
	}
	
	private void Start() {
		// Until this runs, score changes unlock no achievements, because scorechengjiu checks for
		// null.
		sa = MonkeySceneManager.G_MonkeySceneManager.Start_chengjiubang_Score();
	}
	
	/// <summary>
	/// 点击 <see cref="MainPanel.play_btn"/>之后，调用Shop界面。
	/// </summary>
	void onPlay() {
		// Only opens the shop; the round itself starts later through startGame.
		gotoShop0();
	}
	
	/// <summary>
	/// Endless start: resets counters and gold, unpauses the App, and uses -1 as the score target;
	/// unlike startGame it does not save item, gold or scene state or write a MonkeyStoreGame
	/// record.
	/// </summary>
	public void InfiniteStartGame()
	{
		GameUI.singleton.chongshengxiaohao = 0;
		Zoo6UI.singleton.tempgold = 0;
		Zoo6UI.singleton.setmainGold(0);
		
		
		// startGame makes no matching play call.
		App.singleton.play();
		App.str = "game";
		GameUI.singleton.gotoMainPanel();
		
		Zoo6UI.singleton.gotoMainPanel();

		
		// Hides the gameguanka object; startGame hides gamewuxian instead.
		GO.visible(GameObject.Find("mainPanel/gameguanka"),false);

		GameObject.Find("mainPanel/Dicount").GetComponent<RandomBackGround>().ShunXuShow();
		
		// Needs currSceneInfo set beforehand; parenting it under this object keeps it with Zoo6
		// until onQuit destroys it.
		sceneGO = Instantiate(currSceneInfo.scenePrefab) as GameObject;
		sceneGO.transform.parent = transform;
		
		
		// game states immediately after game start
		score = 0;
		// A target of -1 is the same value the single-player branches of calculateScore and lianji
		// pass.
		Zoo6UI.singleton.setScore(score, -1, 0);
		Zoo6UI.singleton.setPikeCount(currSceneInfo.maxAttackCount);
		
		Pike.singleton.maxAttackCount = currSceneInfo.maxAttackCount;
		
		ItemManager.singleton.wuxianInit();
		
		//重置死循环道具数据
		ItemManager.singleton.RemoveAll();
		// Runs after RemoveAll and before begin, so the builder starts from the reset state.
		AnimalBuilder.singleton.wuxianbanbeninit();//无闲模式初始化
		
		AnimalBuilder.singleton.begin();
		AnimalBuilder.singleton.Upgrade();
		Pike.singleton.begin();
		
		
		// Range with int arguments excludes the upper bound, so t is 0, 1 or 2 and the three
		// branches cover every result.
		int t=UnityEngine.Random.Range(0,3);
		if(t==0)
		{
			BackgroundSound.singleton.playBackground0();
		}
		else if(t==1)
		{
			BackgroundSound.singleton.playBackground1();
		}
		else
		{
			BackgroundSound.singleton.playBackground2();
		}
	}
	
	
	
	/// <summary>
	/// 从选关界面点击某一关之后，由 <see cref="Zoo6UI"/> 通知此方法为游戏开始。
	/// </summary>
	public void startGame() {
		// Per-round counters are zeroed before anything else reads them.
		GameUI.singleton.chongshengxiaohao = 0;
		Zoo6UI.singleton.tempgold=0;
		
		App.str="game";
		// mainpanel enabled
		GameUI.singleton.gotoMainPanel();
		
		Zoo6UI.singleton.gotoMainPanel();
		
		GO.visible(GameObject.Find("mainPanel/gamewuxian"),false);
		
		GameObject.Find("mainPanel/Dicount").GetComponent<RandomBackGround>().Randomshow();

		// Each call creates a new scene instance; the previous one is only removed by onQuit.
		sceneGO = Instantiate(currSceneInfo.scenePrefab) as GameObject;
		sceneGO.transform.parent = transform;
		
		
		// game states immediately after game start
		score = 0;
		// The first star threshold is the initial target; an empty scoreList throws
		// IndexOutOfRangeException here.
		Zoo6UI.singleton.setScore(score, currSceneInfo.scoreList[0], 0);
		Zoo6UI.singleton.showItemIsLock();
		Zoo6UI.singleton.setPikeCount(currSceneInfo.maxAttackCount);
		
		
		AnimalBuilder.singleton.begin();
		Pike.singleton.begin();
		
		//锁电
		if(currSceneInfo.GetComponent<PikeAnimal>()!=null){
			// Each optional component on the scene object switches on its own extra behaviour;
			// missing components are skipped.
			currSceneInfo.GetComponent<PikeAnimal>().creataAnimal();
		}
		
		//开启新手引导2  关卡3
		if(currSceneInfo.GetComponent<xinshouyindao2>()!=null)
		{
			currSceneInfo.GetComponent<xinshouyindao2>().enabled=true;
		}
		
		//目标关卡
		if(currSceneInfo.GetComponent<MuBiao>()!=null){
			// Pauses only if not already paused, then shows the MuBiao panel.
			if(!App.singleton.isPause)
			{
				App.singleton.pause();
			}
			currSceneInfo.GetComponent<MuBiao>().enabled=true;
			currSceneInfo.GetComponent<MuBiao>().Init();
			currSceneInfo.GetComponent<MuBiao>().gengxin();
			currSceneInfo.GetComponent<MuBiao>().Show(true);
		}
		//连击引导
		if(currSceneInfo.GetComponent<xinshouyindao3>()!=null)
		{
			currSceneInfo.GetComponent<xinshouyindao3>().enabled=true;
		}
		
		//关闭连击提示NGUI
		if(currSceneInfo.GetComponent<ComboTishi>()!=null)
		{
			currSceneInfo.GetComponent<ComboTishi>().a=false;
		}

		int t=UnityEngine.Random.Range(0,3);
		if(t==0)
		{
			BackgroundSound.singleton.playBackground0();
		}
		else if(t==1)
		{
			BackgroundSound.singleton.playBackground1();
		}
		else
		{
			BackgroundSound.singleton.playBackground2();
		}
		
		
		//保存本次游戏中已经存在的道具数量和金币数量，为了以后金币结算做兼容
		ItemManager.singleton.save();
		// Stored values are what onQuit saves again in non-wuxian mode.
		ItemManager.singleton.saveGold();
		SceneManager.singleton.save();
		
		
		//房间中保存游戏状态
		if(MonkeyStoreGame.G_MonkeyStoreGame.g_isGameing==false)
		{
			
			// Only a fresh round (no recorded game) writes a new record; if g_isGameing is already
			// true the stored level and slots are kept.
			MonkeyStoreGame.G_MonkeyStoreGame.g_isGameing=true;
			MonkeyStoreGame.G_MonkeyStoreGame.g_bigGuanKa=currSceneInfo.GetComponent<SceneInfo>().lishudaguan;
			MonkeyStoreGame.G_MonkeyStoreGame.g_smallGuanka=currSceneInfo.GetComponent<SceneInfo>().info2.guankaid;
			MonkeyStoreGame.G_MonkeyStoreGame.g_iswuxian=false;
			MonkeyStoreGame.G_MonkeyStoreGame.g_layer=0;
			MonkeyStoreGame.G_MonkeyStoreGame.g_money=0;
			MonkeyStoreGame.G_MonkeyStoreGame.g_score=0;
			Item stemp=null;
			// Looked up by full hierarchy path; if the path changes Find returns null and
			// GetComponent throws.
			stemp=GameObject.Find("root/Main Camera/zui/mainPanel/items/_ItemA").GetComponent<Item>();
			// A locked item is stored as 0 rather than its count.
			if(stemp.info.isLock==false)
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_1_num=stemp.info.count;
			}
			else
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_1_num=0;
			}
			
			stemp=GameObject.Find("root/Main Camera/zui/mainPanel/items/_ItemB").GetComponent<Item>();
			if(stemp.info.isLock==false)
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_2_num=stemp.info.count;
			}
			else
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_2_num=0;
			}
			
			stemp=GameObject.Find("root/Main Camera/zui/mainPanel/items/_ItemC").GetComponent<Item>();
			if(stemp.info.isLock==false)
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_3_num=stemp.info.count;
			}
			else
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_3_num=0;
			}
			
			stemp=GameObject.Find("root/Main Camera/zui/mainPanel/items/_ItemE").GetComponent<Item>();
			if(stemp.info.isLock==false)
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_4_num=stemp.info.count;
			}
			else
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_4_num=0;
			}
			
			// Slots 1 to 9 are written and index 0 is left alone, so the array needs at least 10
			// entries; g_shuiguo_data likewise needs both dimensions of at least 10.
			for(int i=1;i<=9;i++)
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_zhuqian_shuiguo[i]=0;
			}
			
			for(int i=1;i<=9;i++)
			{
				for(int j=1;j<=9;j++)
				{
					MonkeyStoreGame.G_MonkeyStoreGame.g_shuiguo_data[i,j]=0;
				}
			}
			MonkeyStoreGame.G_MonkeyStoreGame.SaveGameStoreData();
		}
		

		
	}
	
	/// <summary>
	/// 房间中保存游戏状态
	/// </summary>
	public void saveGameState()
	{
		// Does nothing unless startGame has recorded a game; it refreshes the same fields and also
		// stores the animals currently under Pike.
		if(MonkeyStoreGame.G_MonkeyStoreGame.g_isGameing==true)
		{
			MonkeyStoreGame.G_MonkeyStoreGame.g_bigGuanKa=currSceneInfo.GetComponent<SceneInfo>().lishudaguan;
			MonkeyStoreGame.G_MonkeyStoreGame.g_smallGuanka=currSceneInfo.GetComponent<SceneInfo>().info2.guankaid;
			MonkeyStoreGame.G_MonkeyStoreGame.g_iswuxian=false;
			MonkeyStoreGame.G_MonkeyStoreGame.g_layer=0;
			MonkeyStoreGame.G_MonkeyStoreGame.g_money=0;
			MonkeyStoreGame.G_MonkeyStoreGame.g_score=0;
			Item stemp;
			stemp=GameObject.Find("root/Main Camera/zui/mainPanel/items/_ItemA").GetComponent<Item>();
			if(stemp.info.isLock==false)
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_1_num=stemp.info.count;
			}
			else
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_1_num=0;
			}
			
			stemp=GameObject.Find("root/Main Camera/zui/mainPanel/items/_ItemB").GetComponent<Item>();
			if(stemp.info.isLock==false)
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_2_num=stemp.info.count;
			}
			else
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_2_num=0;
			}
			
			stemp=GameObject.Find("root/Main Camera/zui/mainPanel/items/_ItemC").GetComponent<Item>();
			if(stemp.info.isLock==false)
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_3_num=stemp.info.count;
			}
			else
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_3_num=0;
			}
			
			stemp=GameObject.Find("root/Main Camera/zui/mainPanel/items/_ItemE").GetComponent<Item>();
			if(stemp.info.isLock==false)
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_4_num=stemp.info.count;
			}
			else
			{
				MonkeyStoreGame.G_MonkeyStoreGame.g_skill_4_num=0;
			}
			for(int i=1;i<=9;i++)
			{
				if(i<=Pike.singleton.animalRoot.childCount)
				{
					// Slot i takes the teamId of child i-1; e.g. with 3 children slots 1 to 3 hold
					// team ids and slots 4 to 9 get -1, and children past the ninth are not
					// stored.
					MonkeyStoreGame.G_MonkeyStoreGame.g_zhuqian_shuiguo[i]= Pike.singleton.animalRoot.GetChild(i-1).GetComponent<Animal>().teamId;
				}
				else
				{
					MonkeyStoreGame.G_MonkeyStoreGame.g_zhuqian_shuiguo[i]= -1;
				}
			}
			
			for(int i=1;i<=9;i++)
			{
				for(int j=1;j<=9;j++)
				{
					MonkeyStoreGame.G_MonkeyStoreGame.g_shuiguo_data[i,j]=0;
				}
			}
			MonkeyStoreGame.G_MonkeyStoreGame.SaveGameStoreData();
		}
	}

	/// <summary>
	/// 游戏暂停
	/// </summary>
	void onPause() {
	}
	
	/// <summary>
	/// 游戏继续
	/// </summary>
	void onResume() {
	}
	
	/// <summary>
	/// 游戏退出
	/// </summary>
	void onQuit() {
		// Outside wuxian mode item, gold and scene state are saved; in wuxian mode they are
		// cleared instead.
		if(Zoo6UI.singleton.banben!="wuxian"){
			SceneManager.singleton.save();
			ItemManager.singleton.save();
			ItemManager.singleton.saveGold();
		}else{
			//清空无限术棒球的几个值
			ItemManager.singleton.RemoveAll();
			ItemManager.singleton.guankaItemInfoInit();
		}
		
		
		Pike.singleton.end();
		// still need to use AnimalBuilder because it's responsible for animal-related actions and animation 
		if (AnimalBuilder.singleton != null) {
			AnimalBuilder.singleton.end();
		}
		
		Zoo6UI.singleton.hideMainPanel();
		Zoo6UI.singleton.end();
		
		// Destroy takes effect at the end of the frame, but the reference is cleared at once so
		// later code sees no scene.
		Destroy(sceneGO);
		sceneGO = null;
		
		BackgroundSound.singleton.stopSound();
		
		Pike.singleton.combo=0;
		
		//房间中保存游戏状态
		MonkeyStoreGame.G_MonkeyStoreGame.g_isGameing=false;
		// Clearing the flag lets the next startGame write a fresh record.
		MonkeyStoreGame.G_MonkeyStoreGame.SaveGameStoreData();
	}
	
	/// <summary>
	/// 从Shop或选关界面中选择某一本书的时候调用。<br/>
	/// 从Shop或选关界面中，选择某一本书之后，Ui界面只显示切换关卡的进度。然后此方法播放一段动画。<br/>
	/// 没关卡有一个 <see cref="SceneInfo"/>类，可以设置（<see cref="SceneInfo.info2"/> ）中 <see cref="SceneInfo.Info.iskey"/>。<br/>
	/// 当 <see cref="SceneInfo.Info.iskey"/> 为true时才可以使切换关卡有效。<br/>
	/// </summary>
	/// <param name="s">选中的关卡参数</param>
	public void openScene(SceneInfo s) {
		// With iskey false nothing is selected, but other scenes are still hidden below.
		if (s.info2.iskey) {
			currSceneInfo = s;
			
			
			Pike.singleton.maxAttackCount = currSceneInfo.maxAttackCount;
			
			Zoo6UI.singleton.setmainGold(0);
			
			GameUI.singleton.sceneSelectComplete();
			daguanid=s.lishudaguan;
			guankaid=s.info2.guankaid;
			// Level 0 with guankaid under 3 gets yindao(true); level 1 guankaid 0 calls yindao()
			// then yindao(false); all others get yindao(false).
			if(currSceneInfo.lishudaguan==0&&currSceneInfo.info2.guankaid<3)
			{
				Shop0.singleton.yindao(true);
			}else if(currSceneInfo.lishudaguan==1&&currSceneInfo.info2.guankaid==0)
			{
				Shop0.singleton.yindao();
				Shop0.singleton.yindao(false);
			}
			
			else
			{
				Shop0.singleton.yindao(false);
			}
			
			Zoo6UI.singleton.xingxingInit();
		}
		// hide other scenes
		MonkeySceneManager.G_MonkeySceneManager.HideNormalSceneObj();
	}
	
	/// <summary>
	/// 仅仅切换关卡界面
	/// </summary>
	public void openScene1(SceneInfo s) {
			// Unlike openScene, no iskey check and no Pike or gold reset are done.
			Zoo6UI.singleton.gotoShop2();
			currSceneInfo = s;
	}
	
	/// <summary>
	/// 仅仅切换关卡界面
	/// </summary>
	public void gotoScenePanel1() {
		GameUI.singleton.gotoScenePanel1();
	}
	
	/// <summary>
	/// 去往主菜单界面
	/// </summary>
	public void gotoMainMenu() {
		GameUI.singleton.gotoMainMenu();
	}
	
	/// <summary>
	/// 去往选关界面
	/// </summary>
	public void gotoScenePanel() {
		GameUI.singleton.gotoScenePanel();
		Zoo6UI.singleton.gotoScenePanel();
	}
	
	/// <summary>
	/// 去往Shop界面
	/// </summary>
	public void gotoShop0() {
		Zoo6UI.singleton.gotoShop0();
		
	}
	
	/// <summary>
	/// 去往复活界面
	/// </summary>
	public void gotoRenascencePanel() {
		GameUI.singleton.gotoRenascencePanel();
	}
	
	/// <summary>
	/// <p>游戏通关或者失败,根据isVictory而定.</p>
	/// <p>通关，isVictory的值为true。</p>
	/// <p>失败，isVictory的值为false。</p>
	/// </summary>
	/// <returns>
	/// void
	/// </returns>
	/// <param name='isVictory'>
	/// 游戏是否通关
	/// </param>
	public void gameover(bool isVictory) {
		App.str="over";
		BackgroundSound.singleton.stopSound();
		
		Pike.singleton.combo=0;
		
		
		// Integer division: score 1234 with chengjiujiangli 10 gives 1234/100 = 12, times 10 =
		// 120, so getScore2Gold receives 1354; scores under 100 get no bonus.
		int reduceGold = formulaInfo.getScore2Gold(score+score/100*Accomplishments.singleton.chengjiujiangli);
		int victoryGold = 0;
		if (isVictory) {
			currSceneInfo.info2.ispass = true;
			SceneManager.singleton.updateIskey(currSceneInfo.info2.guankaid,currSceneInfo.lishudaguan);
			victoryGold = currSceneInfo.awardGold;
			
			// check if any best star count is updated
			int tempStarCount = currStarCount;
			// save is called only when the run beats the stored star count; otherwise the
			// in-memory count is set to this run's value without saving.
			if (tempStarCount > currSceneInfo.starCount) {
				currSceneInfo.starCount = tempStarCount;
				currSceneInfo.save();
			}
			else{
				currSceneInfo.starCount = tempStarCount;
			}
			
			currSceneInfo.updateStar();
			
		}
		// Level gold is reduceGold plus awardGold per star, e.g. awardGold 50 with 3 stars adds
		// 150; on failure victoryGold stays 0, so only reduceGold is added.
		if (currSceneInfo.passLevel != -1) {
			// no updates on score, but update altogether gold
			
			
			ItemManager.singleton.addGold(reduceGold+victoryGold * currStarCount);
		}
		else {
			// single-player game. update leaderboard
			ChartsBoard.singleton.contrastScore(score);
			// Single-player results go to the leaderboard instead of adding gold.
			ChartsBoard.singleton.contrastLayer(AnimalBuilder.singleton.level);
		}
		
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so the first game always reports, and
		// the >= comparison also reports ties.
		if (score >= PlayerPrefs.GetInt("score")) {
			monkeyMoney.CGMUpdateScore("0", "0", score + "");
			PlayerPrefs.SetInt("score", score);
		}
		
		// Same rule for the highest animal level under the highlevel key.
		if (AnimalBuilder.singleton.level >= PlayerPrefs.GetInt("highlevel")) {
			monkeyMoney.CGMUpdateScore(AnimalBuilder.singleton.level + "", 0 + "", 0 + "");
			PlayerPrefs.SetInt("highlevel", AnimalBuilder.singleton.level);
		}
		
		GameUI.singleton.showGameOver(new LeaderboardInfo("", score, score.ToString(), false, "sceneScore" + currSceneInfo.sceneName), isVictory);
		Zoo6UI.singleton.showCustomGameOver(isVictory, victoryGold,reduceGold);
		
		if (isVictory) {
			UIManager.singleton.playVictory();
		}
		else {
			UIManager.singleton.playFail();
		}
		
		
		// Clears the recorded game so a later startGame writes a new record.
		MonkeyStoreGame.G_MonkeyStoreGame.g_isGameing=false;
		MonkeyStoreGame.G_MonkeyStoreGame.SaveGameStoreData();
	}
	
	private void UploadingGoldlLeaderboard (int score) {
		// ReportScore completes asynchronously; the callback only logs whether it succeeded.
		Social.ReportScore(score,
			"LEADERBOARD_ID_PLACEHOLDER",
			(bool result) => {
					print("enter leader:"+result);
					if (result) {
						Debug.Log("Successfully reported GoldlLeaderboard progress");
					} else {
						Debug.Log("Failed to report GoldlLeaderboard");
					}
				});
	}
	
	/// <summary>
	/// Ui界面上的金币
	/// </summary>
	public void notifyGold(int value) {
		Zoo6UI.singleton.setGold(value);
	}
	
	/// <summary>
	/// Ui界面上关键的 动物的等级
	/// </summary>
	public void notifyLevel(int l) {
		// Single-player shows level against 1, jiaoxue-tagged scenes show 0 and 0, and other
		// levels use passLevel.
		if (singleton.currSceneInfo.passLevel == -1) {
			Zoo6UI.singleton.setLevel(l, 1);
		}
		else if(currSceneInfo.tag != "jiaoxue"){
			Zoo6UI.singleton.setLevel(l, currSceneInfo.passLevel);
		}else
		{
			Zoo6UI.singleton.setLevel(0,0);
		}
	}
	
	
	//随着动物合并，动物合并后分数增加，相应的动物等级增加，属性值提高。
	/// <summary>
	/// 每合并成功一个动物，会调用此方法增加分数，增加动物属性值，相应增加动物战斗力。
	/// </summary>
	public int score {
		get {
			return _score;
		}
		// Every positive assignment, including each +=, runs the achievement check; the reset to 0
		// at round start does not.
		set {
			_score = value;
			if (_score > 0) {
				scorechengjiu();
			}
		}
	}
	
	/// <summary>
	/// 是否连击
	/// </summary>
	public void lianji()
	{
		// Bonus = (combo - 1) × shuzhi × tempbeishu; with the defaults 5 and 1 a combo of 3 adds
		// 10, and with lianjijishu 8 and index 2 it adds 2 × 8 × 2 = 32; a combo of 1 adds
		// nothing.
		int tempianjia = 0;
		int shuzhi=5;
		int tempbeishu=1;
		if(currSceneInfo.passLevel>0)
		{
			// Defaults stay in place for single-player or when no BigSceneInfo matches the index.
			if(MonkeySceneManager.G_MonkeySceneManager.Get_BigSceneInfo(SceneManager.singleton.index.ToString())!=null)
			{
				shuzhi=MonkeySceneManager.G_MonkeySceneManager.Get_BigSceneInfo(SceneManager.singleton.index.ToString()).lianjijishu;
				tempbeishu=SceneManager.singleton.index;
			}
		}
		tempianjia=(Pike.singleton.combo-1)*shuzhi*tempbeishu;
		// Adding to tempscore runs its setter, so the bonus total can trigger the gold effect
		// before score changes.
		tempscore+=tempianjia;
		score +=tempianjia;
		// only single-player game needs level up info
		if (currSceneInfo.passLevel == -1) {
			// Single-player also adds the current animal level on top of the combo bonus.
			score +=AnimalBuilder.singleton.level;
			Zoo6UI.singleton.setScore(score, -1, 0);
		}
		else {
			// notify score, update in real-time and calculate star count
			int starCount = currStarCount;
			// The target index is clamped: with scoreList {100, 200, 300}, score 250 gives 2 stars
			// and target 300; score 350 gives 3 stars, clamped to index 2, still 300.
			Zoo6UI.singleton.setScore(score, currSceneInfo.scoreList[starCount >= currSceneInfo.scoreList.Length ? 
				currSceneInfo.scoreList.Length -1 : starCount], 
				starCount);
		}
		
	}
	
	
	
	/// <summary>
	/// 动物升级之后，当省略动物产生的数量的情况下，金币飞跳的实现
	/// </summary>
	public int tempscore {
		get {
			return _tempscore;
		}
		set {
			_tempscore = value;
			// Values of 10 or more go to Pike.TanGold; smaller values just refresh the main gold
			// display with the full score.
			if(_tempscore>=10){
				Pike.singleton.TanGold(_tempscore);
			}else{
				Zoo6UI.singleton.setmainGold(score);
			}
			
		}

	}
	
	
	/// <summary>
	/// 计算分数，并灌输到类变量<see cref="Zoo6.score"/>
	/// </summary>
	/// <param name='killCount'>动物组件（ <see cref="Animal"/> ）中的变量 killCount</param>
	public void calculateScore(int killCount) {
		// calculate animal count score
		int tempLevel = AnimalBuilder.singleton.level;
		// animalCount only feeds the multi-level formula below.
		int animalCount = AnimalBuilder.singleton.animalCount;
		// Raises index by one when the level passes the current step, before score is computed.
		if(tempLevel>currSceneInfo.cengshuzengliang*index)
		{
			index++;
		}
		
		if (currSceneInfo.passLevel == -1) {
			// no star count is needed in single player.
			score += formulaInfo.getScore(tempLevel, killCount);
			// score is updated before tempscore, so a small tempscore shows the new score in its
			// setter.
			Zoo6UI.singleton.setScore(score, -1, 0);
			tempscore=formulaInfo.getScore(tempLevel, killCount);
		}
		else {
			int tempDefenBeizhu=0;
			// Without a BigSceneInfo parent the multiplier passed on is 0.
			if(currSceneInfo.transform.parent.GetComponent<BigSceneInfo>()!=null)
			{
				tempDefenBeizhu=currSceneInfo.transform.parent.GetComponent<BigSceneInfo>().defenbeizhu;
			}
			score += formulaInfo.getScore(tempLevel, animalCount, killCount,currSceneInfo.lishudaguan,tempDefenBeizhu);
				tempscore=formulaInfo.getScore(tempLevel, animalCount, killCount,currSceneInfo.lishudaguan,tempDefenBeizhu);
			
			// notify score, update in real-time and calculate star count
			int starCount = currStarCount;
			Zoo6UI.singleton.setScore(score, currSceneInfo.scoreList[starCount >= currSceneInfo.scoreList.Length ? 
				currSceneInfo.scoreList.Length -1 : starCount], 
				starCount);
		}
	}
	
	//成就棒
	void scorechengjiu() {
		// The loop stops at the first new unlock, so at most one achievement unlocks per score
		// change and the rest wait for later changes.
		if (sa != null) {
			if (sa.Length > 0) {
				for (int i=0;i<sa.Length;i++) {
					if (!sa[i].Iskey && score >= sa[i].score) {
						sa[i].Iskey = true;
						sa[i].save();
						Accomplishments.singleton.JieSuo(sa[i].name, sa[i].Iskey);
						Accomplishments.singleton.chengjiushu+=1;
						Accomplishments.singleton.chengjiujiangli += sa[i].jiangli;
						// The copy takes the achievement's mesh and material, plays its sound, and
						// is destroyed after DestoryTime seconds.
						GameObject obj = Instantiate(Accomplishments.singleton.chengjiu, 
							GameObject.Find("jiesuochengjiu").transform.position, Quaternion.identity) as GameObject;
						obj.transform.Find("chengjiu").GetComponent<MeshFilter>().mesh = 
							sa[i].GetComponent<MeshFilter>().mesh;
						obj.transform.Find("chengjiu").renderer.material = 
							sa[i].renderer.material;
						obj.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
						obj.AddComponent<AudioSource>();
						obj.audio.clip = Accomplishments.singleton.chengjiuyinxiao;
						obj.audio.rolloffMode = AudioRolloffMode.Custom;
						obj.audio.Play();
						GO.visible(obj, true);
						Destroy(obj, Accomplishments.singleton.DestoryTime);
						break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// 获取当前得星数.
	/// </summary>
	/// <value>
	/// The star count.
	/// </value>
	int currStarCount {
		get {
			int sc = currSceneInfo.scoreList.Length;
			// Scans thresholds from the top: with scoreList {100, 200, 300} and score 150, 150 <
			// 300 and 150 < 200, then 150 >= 100 stops at 1 star; score 50 gives 0. The list is
			// assumed ascending.
			while (sc > 0) {
				if (score >= currSceneInfo.scoreList[sc-1]) {
					break;
				}
				--sc;
			}
			return sc;
		}
	}
	
	/// <summary>
	/// 更新Ui界面上叉子的状态
	/// </summary>
	public void notifyPikeState(int animalCount)
	{
		// Passes the count straight to the UI.
		Zoo6UI.singleton.setPikeState(animalCount);
	}
	
}
