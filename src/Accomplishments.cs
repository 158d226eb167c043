/*
 * Keeps the single achievement panel. On Awake it loads every child achievement component, gives
 * each one's lock bar the locked or unlocked material, and totals the unlocked count and reward. A
 * touch drag scrolls the suoyouchengjiu list, which eases back into its range once released. The
 * fuhuo counter has a save file of its own, and DeleteFile removes every achievement file plus
 * that one.
 */
using UnityEngine;

public class Accomplishments : MonoBehaviour {
	protected static Accomplishments _singleton = null;
	public static Accomplishments singleton
	{
		get
		{
			return _singleton;
		}
	}
	//单列设计模式
	void Awake()
	{
		// A second instance throws, so the scene must hold exactly one; singleton stays null until
		// Awake runs.
		if(_singleton != null)
			throw new System.Exception();
		_singleton = this;
		read();
	}
	int _fuhuo; //复活记录
	public int fuhuo
	{
		get{return _fuhuo;}
		// Every assignment writes straight to disk, including the one made while loading.
		set{_fuhuo = value; save();}
	}
	public AudioClip chengjiuyinxiao;
	public GameObject obj; //成就特效
	/// <summary>
	/// 刷新的创建
	/// </summary>
	public void TanGold()
	{
		Instantiate(obj,new Vector3(0,0,0),Quaternion.identity);
	}
	public GameObject chengjiu; //成就界面
	Transform bolo; //变化
	public Material ma1; //锁
	public Material ma2; //开锁
	public int chengjiushu; //成就数目
	public int chengjiujiangli; //成就奖励
	public float DestoryTime = 1.0f;
	void Start()
	{
		//锁定成就界面
		bolo = transform.Find("suoyouchengjiu");
		// The starting height becomes the lower scroll limit, and zuigao is the upper one.
		zuidi = bolo.position.y;
	}
	/// <summary>
	/// 保存复活次数
	/// </summary>
	void save()
	{
		Serialization.save("fuhuoshu",_fuhuo); 
	}
	/// <summary>
	/// 读复活次数
	/// </summary>
	void fuhuoread()
	{
		// A missing file reads as 0.
		fuhuo = Serialization.read<int>("fuhuoshu"); 
	}
	float zuigao = 80;
	float zuidi;
	public bool gongneng;
	void Update()
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				y = Input.GetTouch(0).deltaPosition.y;
				// The drag is scaled by 0.05, so a 20-pixel drag moves the list 1 unit.
				bolo.Translate(0,y*0.05f,0);
			}
		}
		else
		{
			// With no touch, the list drifts back at 10 units per second until it is within zuidi
			// to zuigao.
			if(bolo.position.y>zuigao)
			{
				bolo.Translate(0,-10*Time.deltaTime,0);
			}
			else if(bolo.position.y<zuidi)
			{
				bolo.Translate(0,10*Time.deltaTime,0);
			}
		}
	}
	float y;
	/// <summary>
	/// 每个成就界面都要开启修改
	/// </summary>
	void read()
	{
		// Each kind is loaded the same way. chengjiushu and chengjiujiangli add onto whatever the
		// inspector set, since they are not reset here.
		foreach (LianJiAchievement m in GetComponentsInChildren<LianJiAchievement>())
		{
			m.read();
			JieSuo(m.name,m.Iskey);
			if(m.Iskey)
			{
				chengjiushu++;
				chengjiujiangli+=m.jiangli;
			}
		}
		foreach (ScoreAchievement s in GetComponentsInChildren<ScoreAchievement>())
		{
			s.read();
			JieSuo(s.name,s.Iskey);
			if(s.Iskey)
			{
				chengjiushu++;
				chengjiujiangli+=s.jiangli;
			}
		}
		foreach (GoldAchievement g in GetComponentsInChildren<GoldAchievement>())
		{
			g.read();
			JieSuo(g.name,g.Iskey);
			if(g.Iskey)
			{
				chengjiushu++;
				chengjiujiangli+=g.jiangli;
			}
		}
		foreach (fuHuoAchievement f in GetComponentsInChildren<fuHuoAchievement>())
		{
			f.read();
			JieSuo(f.name,f.Iskey);
			if(f.Iskey)
			{
				chengjiushu++;
				chengjiujiangli+=f.jiangli;
			}
		}
		foreach (SceneAchievement sc in GetComponentsInChildren<SceneAchievement>())
		{
			sc.read();
			JieSuo(sc.name,sc.Iskey);
			if(sc.Iskey)
			{
				chengjiushu++;
				chengjiujiangli+=sc.jiangli;
			}
		}
		foreach (ItemAchievement it in GetComponentsInChildren<ItemAchievement>())
		{
			it.read();
			JieSuo(it.name,it.Iskey);
			if(it.Iskey)
			{
				chengjiushu++;
				chengjiujiangli+=it.jiangli;
			}
		}
		fuhuoread();
	}
	/// <summary>
	/// 解锁
	/// </summary>
	public void JieSuo(string name,bool iskey)
	{
		if(iskey==true)
		{
			// The achievement object's name must match a child under suoyouchengjiu that has
			// chengjiubang_guan with a renderer, or this throws.
			transform.Find("suoyouchengjiu/"+name+"/chengjiubang_guan").renderer.material = ma2;			
		}
		else
		{
			transform.Find("suoyouchengjiu/"+name+"/chengjiubang_guan").renderer.material = ma1;
		}
	}
	/// <summary>
	/// 删除文件
	/// </summary>
	public void DeleteFile()
	{
		foreach (LianJiAchievement m in GetComponentsInChildren<LianJiAchievement>())
		{
			Serialization.DeleteFile(m.name);
		}
		foreach (ScoreAchievement s in GetComponentsInChildren<ScoreAchievement>())
		{
			Serialization.DeleteFile(s.name);
		}
		foreach (GoldAchievement g in GetComponentsInChildren<GoldAchievement>())
		{
			Serialization.DeleteFile(g.name);
		}
		foreach (fuHuoAchievement f in GetComponentsInChildren<fuHuoAchievement>())
		{
			Serialization.DeleteFile(f.name);
		}
		foreach (SceneAchievement sc in GetComponentsInChildren<SceneAchievement>())
		{
			Serialization.DeleteFile(sc.name);
		}
		foreach (ItemAchievement it in GetComponentsInChildren<ItemAchievement>())
		{
			Serialization.DeleteFile(it.name);
		}
		// Only files are removed; counters and materials already in memory stay as they are.
		Serialization.DeleteFile("fuhuoshu");
	}
}
