/*
 * Represents one large level on the selection screen and keeps its unlocked, passed and new-animal
 * flags in PlayerPrefs under keys ending with its index. Start loads the flags, picks the icon
 * frame, and gives its number and scene prefab to each child SceneInfo. Once the level is
 * unlocked, Start also unlocks its reward item and gives two of it the first time.
 */
using UnityEngine;

public class BigSceneInfo : MonoBehaviour {
	public bool iskey;
	public bool ispass;
	public GameObject obj;
	public int lianjijishu; //该关所求的最高连击
	/// <summary>
	/// 是否解锁新动物
	/// </summary>
	public bool jiesuoxindongwu;
	
	public string daojuname;
	public GameObject xindongwu;
	public float bigicon_offset_x;
	public float bigicon_offset_y;
	public int defenbeizhu; //解锁该大关卡的得分情况

	protected static BigSceneInfo _singleton = null;
	public static BigSceneInfo singleton
	{
		get
		{
			return _singleton;
		}
	}

	void Awake()
	{
		_singleton = this;
		// The object is renamed to its index before any key is read or written, and
		// updateSceneInfo later parses that name back into a number.
		name = SceneManager.singleton.index.ToString();
		read();
	}
	void Start () 
	{
	
		readGuanka();
		JieSuo();
		updateSceneInfo();

		foreach (GameObject item in ItemManager.singleton.itemsObjects)
		{
			if (item.name == daojuname)
			{
				Item itemScript = item.GetComponent<Item>();
				if (iskey == true && itemScript != null)
				{
					itemScript.info.isLock = false;
					// zengsong marks the gift as given, so the count of 2 is set only once.
					if (!itemScript.zengsong)
					{
						itemScript.info.count = 2;
						itemScript.save();
						itemScript.savezengsong();
					}
				}
			}
		}
		
	}
	/// <summary>
	/// 按解锁状态设置大关图标
	/// </summary>
	public void JieSuo()
	{
		if (iskey == true)
		{
			gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2(0, 0));
		}
		else
		{
			// A locked icon shifts the texture to the bigicon offsets; an unlocked one shows it at
			// zero offset.
			gameObject.renderer.material.SetTextureOffset("_MainTex", new Vector2(bigicon_offset_x, bigicon_offset_y));
		}
	}
	/// <summary>
	/// 当前动物对象,某大关可以解锁新动物
	/// </summary>
	public void TiShi()
	{
		var tishi = (GameObject)Instantiate(xindongwu, GameObject.Find("jiesuoxindongwu/pos").transform.position, Quaternion.identity);
		Destroy(tishi, 1.0f);
	}
	/// <summary>
	/// 保存已解锁新动物
	/// </summary>
	public void save()
	{
		jiesuoxindongwu = true;
		PlayerPrefs.SetString("jiesuoxindongwu" + name, "true");
	}
	/// <summary>
	/// 读取是否已解锁新动物
	/// </summary>
	void read()
	{
		var ski = PlayerPrefs.GetString("jiesuoxindongwu" + name);
		// Only the exact string "true" counts, and nothing here sets a flag back to false.
		if (ski == "true")
		{
			jiesuoxindongwu = true;
		}
	}
	/// <summary>
	/// 保存该大关解锁成功
	/// </summary>
	public void saveGuanka()
	{
		iskey = true;
		PlayerPrefs.SetString("daguanka" + name, "true");
	}
	/// <summary>
	/// 保存该大关通关
	/// </summary>
	public void saveGuanka2()
	{
		ispass = true;
		PlayerPrefs.SetString("daguanka2" + name, "true");
	}
	/// <summary>
	/// 读取该大关是否解锁和是否通过
	/// </summary>
	public void readGuanka()
	{
		var da = PlayerPrefs.GetString("daguanka" + name);
		if (da == "true")
		{
			iskey = true;
		}
		var da2 = PlayerPrefs.GetString("daguanka2" + name);
		if (da2 == "true")
		{
			ispass = true;
		}
	}
	//更新大关卡里小关卡的信息。
	public void updateSceneInfo()
	{
		SceneInfo[] s = gameObject.GetComponentsInChildren<SceneInfo>();
		foreach (SceneInfo i in s)
		{
			i.lishudaguan = int.Parse(name);
			i.scenePrefab = obj;
		}
	}
}
