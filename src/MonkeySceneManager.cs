/*
 * Shows and hides the game's UI panels and scene roots by switching their GameObjects on and off
 * with SetActiveRecursively, and publishes its instance through the static G_MonkeySceneManager,
 * which Awake, Start and Update each reassign. Achievement lookups switch the leaderboard root on
 * just long enough for GameObject.Find and GetComponentsInChildren to reach its children, then
 * switch it off again. Level data is found by matching names in m_BigSceneObjs, either on the
 * matching root or on a child named from a level number. Several Show methods also hide a named
 * object that GameObject.Find must locate while it is still active.
 */
using UnityEngine;

public class MonkeySceneManager : MonoBehaviour {
	public GameObject menuSceneObj;
	public GameObject chengjiubangSceneObj;
	public GameObject NormalSceneObj ;
	public GameObject BigSceneXingXings ;
	public GameObject NormalShopView_0_Obj;
	public GameObject NormalShopView_1_Obj;
	public GameObject NormalShopView_2_Obj;
	public GameObject MainSceneObj;
	public GameObject RenaScencePanelObj;
	public GameObject PausePanelObj ;
	public GameObject ResultSceneObj ;
	public GameObject BoardObj ;
	public GameObject ActiveGameObj;
	public GameObject NikeNameObj;
	/// <summary>
	/// Holds the last name passed to RegUserSetNickName, kept alongside the copy stored in
	/// PlayerPrefs.
	/// </summary>
	public static string stringToName;
	public Transform m_AnNiu_Chuan;
	public GameObject[] m_BigSceneObjs;
	public static int start_num = 0;

	//全局的实例
	public static MonkeySceneManager G_MonkeySceneManager = null;

	public void ShowNikeNameObj(){
		NikeNameObj.SetActiveRecursively (true);
	}
	public void HideNikeNameObj()
	{
		NikeNameObj.SetActiveRecursively (false);
	}
	public void ShowActiveGameObj(Transform startPanel)
	{
		// The start panel is handed to the jihuoGuanka component before activation, so it is
		// already set when the object becomes active.
		ActiveGameObj.GetComponent<jihuoGuanka>().startPanel = startPanel;
		ActiveGameObj.SetActiveRecursively (true);
	}

	public void RegUserSetNickName(string _name) {
		// Saved under the PlayerPrefs key "PlayerName" and mirrored in the static stringToName.
		PlayerPrefs.SetString("PlayerName",_name);
		stringToName = _name;
	}

	public void HideActiveGameObj()
	{
		ActiveGameObj.SetActiveRecursively (false);
	}
	public void ShowBoardObj()
	{
		BoardObj.SetActiveRecursively (true);
		
	}
	
	public void HideBoardObj()
	{
		BoardObj.SetActiveRecursively (false);
	}
	//隐藏所有的界面
	public void HideAllScene()
	{
		// Hides the menu, the normal scene with its stars, RenaScencePanelObj, the three shop
		// views and the main scene; the pause, result, board, leaderboard, ActiveGameObj and
		// nickname panels keep whatever state they had.
		menuSceneObj.SetActiveRecursively (false);
		HideNormalSceneObj ();
		RenaScencePanelObj.SetActiveRecursively (false);
		NormalShopView_0_Obj.SetActiveRecursively(false);
		NormalShopView_1_Obj.SetActiveRecursively(false);
		NormalShopView_2_Obj.SetActiveRecursively (false);
		MainSceneObj.SetActiveRecursively (false);
	}
	public void ShowResultScene()
	{
		ResultSceneObj.SetActiveRecursively(true);
	}
	public void ShowPausePanel()
	{
		PausePanelObj.SetActiveRecursively(true);
	}
	public void HidePausePanel()
	{
		PausePanelObj.SetActiveRecursively(false);
	}
	public void ShowRenaScencePanel()
	{
		RenaScencePanelObj.SetActiveRecursively (true);
	}
	public void HideRenaScencePanel()
	{
		RenaScencePanelObj.SetActiveRecursively(false);		
	}
	public void ShowGameScene_A(bool isNormalUseIt = false ,bool isWuJin = false)
	{
		MainSceneObj.SetActiveRecursively (true);
		// Zoo6's current level object is activated only when neither isNormalUseIt nor isWuJin is
		// set; both default to false.
		if (!isNormalUseIt && !isWuJin) {
			Zoo6.singleton.currSceneInfo.gameObject.active = true;		
		}
	}
	public void HideGameScene_A()
	{
		MainSceneObj.SetActiveRecursively (false);
	}

	public void ShowNormalShopView_0()
	{
		NormalShopView_0_Obj.SetActiveRecursively (true);
		// GameObject.Find returns only active objects, so "mianfeijinbi" must be active at this
		// point; it is hidden right after the shop view is shown.
		GameObject mf = GameObject.Find("mianfeijinbi");
		mf.SetActiveRecursively (false);
	}
	public void HideNormalShopView_0()
	{
		NormalShopView_0_Obj.SetActiveRecursively (false);
	}
	public void ShowNromalShopView_1()
	{
		NormalShopView_1_Obj.SetActiveRecursively(true);
		// Same pattern as the first shop view, but the object found and hidden here is
		// "zhifujiemian".
		GameObject mf = GameObject.Find("zhifujiemian");
		mf.SetActiveRecursively (false);
	}
	public void ShowNormalShopView_2()
	{
		NormalShopView_2_Obj.SetActiveRecursively (true);
		GameObject mf = GameObject.Find("mianfeijinbi");
		mf.SetActiveRecursively (false);
	}
	public void HideNormalShopView_2()
	{
		NormalShopView_2_Obj.SetActiveRecursively (false);
	}
	public void ShowNormalSceneObj(){
		NormalSceneObj.SetActiveRecursively (true);
		NormalSceneObj.visible (true);
		BigSceneXingXings.visible (true);
	}
	public void HideNormalSceneObj()
	{
		// The stars object is hidden together with the scene, and ShowNormalSceneObj brings both
		// back.
		BigSceneXingXings.visible (false);
		NormalSceneObj.SetActiveRecursively (false);
	}
	public void ShowChengjiubangScene()
	{
		chengjiubangSceneObj.SetActiveRecursively (true);
	}
	public void HideChengjiubangScene()
	{
		chengjiubangSceneObj.SetActiveRecursively (false);
	}
	public void ShowMenuScene()
	{
		menuSceneObj.SetActiveRecursively (true);
		// "moregame" must be active for GameObject.Find to return it; it is switched off each time
		// the menu is shown.
		GameObject more = GameObject.Find("moregame");
		more.active = false;
	}
	//定义所有的成就
	public LianJiAchievement[] Start_chengjiubang_LianJi()
	{
		// GameObject.Find and GetComponentsInChildren skip inactive objects, so the leaderboard
		// root is switched on for the lookup and off again; every Start_chengjiubang method ends
		// with it hidden, even if it was showing before the call.
		chengjiubangSceneObj.SetActiveRecursively (true);
		LianJiAchievement[] ret = GameObject.Find ("suoyouchengjiu").GetComponentsInChildren<LianJiAchievement> ();
		chengjiubangSceneObj.SetActiveRecursively (false);
		return ret;
	}
	public ScoreAchievement[] Start_chengjiubang_Score()
	{
		chengjiubangSceneObj.SetActiveRecursively (true);
		ScoreAchievement[] ret = GameObject.Find ("suoyouchengjiu").GetComponentsInChildren<ScoreAchievement> ();
		chengjiubangSceneObj.SetActiveRecursively (false);
		return ret;
	}
	public GoldAchievement[] Start_chengjiubang_Gold()
	{
		chengjiubangSceneObj.SetActiveRecursively (true);
		GoldAchievement[] ret = GameObject.Find ("suoyouchengjiu").GetComponentsInChildren<GoldAchievement> ();
		chengjiubangSceneObj.SetActiveRecursively (false);
		return ret;
	}
	public SceneAchievement[] Start_chengjiubang_Scene()
	{
		chengjiubangSceneObj.SetActiveRecursively (true);
		SceneAchievement[] ret = GameObject.Find ("suoyouchengjiu").GetComponentsInChildren<SceneAchievement> ();
		chengjiubangSceneObj.SetActiveRecursively (false);
		return ret;
	}
	public fuHuoAchievement[] Start_chengjiubang_fuHuo()
	{
		chengjiubangSceneObj.SetActiveRecursively (true);
		fuHuoAchievement[] ret = GameObject.Find ("suoyouchengjiu").GetComponentsInChildren<fuHuoAchievement> ();
		chengjiubangSceneObj.SetActiveRecursively (false);
		return ret;
	}
	public ItemAchievement[] Start_chengjiubang_Item()
	{
		chengjiubangSceneObj.SetActiveRecursively (true);
		ItemAchievement[] ret = GameObject.Find ("suoyouchengjiu").GetComponentsInChildren<ItemAchievement> ();
		chengjiubangSceneObj.SetActiveRecursively (false);
		return ret;
	}
	//定义所有的成就
	public LianJiAchievement Start_chengjiubang_LianJi(string obj )
	{
		chengjiubangSceneObj.SetActiveRecursively (true);
		// The name is searched across the whole active scene, not only under the leaderboard, and
		// GetComponent gives null when the found object lacks that achievement type.
		LianJiAchievement ret = GameObject.Find (obj).GetComponent<LianJiAchievement> ();
		chengjiubangSceneObj.SetActiveRecursively (false);
		return ret;
	}
	public ScoreAchievement Start_chengjiubang_Score(string obj )
	{
		chengjiubangSceneObj.SetActiveRecursively (true);
		ScoreAchievement ret = GameObject.Find (obj).GetComponent<ScoreAchievement> ();
		chengjiubangSceneObj.SetActiveRecursively (false);
		return ret;
	}
	public GoldAchievement Start_chengjiubang_Gold(string obj )
	{
		chengjiubangSceneObj.SetActiveRecursively (true);
		GoldAchievement ret = GameObject.Find (obj).GetComponent<GoldAchievement> ();
		chengjiubangSceneObj.SetActiveRecursively (false);
		return ret;
	}
	public SceneAchievement Start_chengjiubang_Scene(string obj )
	{
		chengjiubangSceneObj.SetActiveRecursively (true);
		SceneAchievement ret = GameObject.Find (obj).GetComponent<SceneAchievement> ();
		chengjiubangSceneObj.SetActiveRecursively (false);
		return ret;
	}
	public ItemAchievement Start_chengjiubang_Item(string obj)
	{
		chengjiubangSceneObj.SetActiveRecursively (true);
		ItemAchievement ret = GameObject.Find (obj).GetComponent<ItemAchievement> ();
		chengjiubangSceneObj.SetActiveRecursively (false);
		return ret;
	}
	public fuHuoAchievement Start_chengjiubang_fuHuo(string obj)
	{
		chengjiubangSceneObj.SetActiveRecursively (true);
		fuHuoAchievement ret = GameObject.Find (obj).GetComponent<fuHuoAchievement> ();
		chengjiubangSceneObj.SetActiveRecursively (false);
		return ret;
	}

	public SceneInfo[] Get_SceneInfo_Zu(string obj)
	{
		foreach(GameObject i in m_BigSceneObjs)
		{
			// The first root whose name equals obj is activated so its inactive SceneInfo children
			// are included, then deactivated; null is returned when no name matches.
			if(i.name == obj )
			{
				i.SetActiveRecursively(true);
				SceneInfo[] infos = i.GetComponentsInChildren<SceneInfo>();
				i.SetActiveRecursively(false);
				return infos;
			}
		}
		return null;
	}
	public void SetbigSceeneObj(int index, GameObject obj)
	{
		// index must lie within the array assigned in the Inspector.
		m_BigSceneObjs[index] = obj;
	}
	public BigSceneInfo Get_BigSceneInfo(string obj)
	{
		foreach(GameObject i in m_BigSceneObjs)
		{
			// Null slots are skipped; BigSceneInfo is read from the root itself without activating
			// it, and null is returned when no root matches.
			if((i!=null)&&i.name == obj )
			{
				return i.GetComponent<BigSceneInfo>();
			}
		}
		return null;
	}
	public SceneInfo Get_SceneInfo(string obj,int guankaid)
	{
		foreach (GameObject i in m_BigSceneObjs) {
			if (i != null && i.name == obj.ToString ()) {
				// The level is a direct child named obj, a hyphen and the level number, so obj "A"
				// with guankaid 3 looks for "A-3".
				return i.transform.FindChild (obj + "-" + guankaid).GetComponent<SceneInfo> ();		
			}
		}
		return null;
	}
	
	public void ShopButtonEnbable(GameObject obj,bool b)
	{
		// GetComponentsInChildren leaves out inactive children, so colliders under them keep their
		// current enabled state.
		Collider[] cols = obj.GetComponentsInChildren<Collider> ();
		foreach (Collider i in cols) {
			i.enabled = b;
		}
	}
	
	void Awake()
	{
		// monkeyMoney.CGMRegUser runs before the instance is published.
		monkeyMoney.CGMRegUser ();
		G_MonkeySceneManager = this;
	}
	// Use this for initialization
	void Start () {
		G_MonkeySceneManager = this;
	}
	
	// Update is called once per frame
	void Update () {
		// The instance is reassigned every frame as well as in Awake and Start.
		G_MonkeySceneManager = this;
	}
}
