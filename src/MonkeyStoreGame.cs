/*
 * Holds the player's progress, score, money, name, skill counts and two fruit tables, and persists
 * them with Serialization for the two flags and PlayerPrefs for everything else. On Awake it loads
 * when saved data exists and otherwise writes the current defaults, so storage is seeded on the
 * first run; other code reaches it through G_MonkeyStoreGame.
 */
using UnityEngine;

public class MonkeyStoreGame : MonoBehaviour {

	public bool   g_isGameing;
	public bool   g_iswuxian;
	public int    g_bigGuanKa = 1;
	public int    g_smallGuanka = 1;
	public int    g_layer;
	public int    g_score;
	public int    g_money;
	public string g_name = string.Empty;
	public int[] g_zhuqian_shuiguo = new int[10];
	public int[,] g_shuiguo_data = new int[10,10];
	public int g_skill_1_num , g_skill_2_num,g_skill_3_num,g_skill_4_num;

	//全局的实例
	public static MonkeyStoreGame G_MonkeyStoreGame = null;

	void LoadGameStoreData()
	{
		g_isGameing = Serialization.read<bool>("g_isGameing");
		g_iswuxian = Serialization.read<bool>("g_iswuxian");
		// PlayerPrefs.GetInt gives 0 for a missing key, which replaces the field defaults of 1 for
		// the level numbers.
		g_bigGuanKa = PlayerPrefs.GetInt("g_bigGuanKa");
		g_smallGuanka = PlayerPrefs.GetInt("g_smallGuanka");
		g_layer = PlayerPrefs.GetInt("g_layer");
		g_score = PlayerPrefs.GetInt("g_score");
		g_money = PlayerPrefs.GetInt("g_money");
		g_name = PlayerPrefs.GetString("g_name");
		g_skill_1_num = PlayerPrefs.GetInt("g_skill_1_num");
		g_skill_2_num = PlayerPrefs.GetInt("g_skill_2_num");
		g_skill_3_num = PlayerPrefs.GetInt("g_skill_3_num");
		g_skill_4_num = PlayerPrefs.GetInt ("g_skill_4_num");
		// Only indices 1 to 8 are stored, so elements 0 and 9 keep their defaults; index 3 uses
		// the key "g_zhuqian_shuiguo3".
		for(int i = 1 ; i <= 8;i++)
		{
			g_zhuqian_shuiguo[i] = PlayerPrefs.GetInt("g_zhuqian_shuiguo"+i);

		}
		for(int i = 1 ; i <= 8;i++)
		{
			for(int j = 1; j <= 8; j++)
			{
				// The table key appends the column after an underscore, so i 2 and j 5 use
				// "g_zhuqian_shuiguo2_5".
				g_shuiguo_data[i,j] = PlayerPrefs.GetInt("g_zhuqian_shuiguo"+(i.ToString())+"_"+(j.ToString()));
			}
		}
	}
	//存储玩家数据
	public void SaveGameStoreData()
	{
		Serialization.save<bool>("g_isGameing", g_isGameing);
		Serialization.save<bool>("g_iswuxian",g_iswuxian);
		PlayerPrefs.SetInt("g_bigGuanKa",g_bigGuanKa);
		PlayerPrefs.SetInt("g_smallGuanka",g_smallGuanka);
		PlayerPrefs.SetInt("g_layer",g_layer);
		PlayerPrefs.SetInt("g_score",g_score);
		PlayerPrefs.SetInt("g_money",g_money);
		PlayerPrefs.SetString ("g_name", g_name);
		//存储道具的使用情况
		PlayerPrefs.SetInt("g_skill_1_num",g_skill_1_num);
		PlayerPrefs.SetInt("g_skill_2_num",g_skill_2_num);
		PlayerPrefs.SetInt("g_skill_3_num",g_skill_3_num);
		PlayerPrefs.SetInt ("g_skill_4_num", g_skill_4_num);

		for(int i = 1 ; i <= 8;i++)
		{
			PlayerPrefs.SetInt("g_zhuqian_shuiguo"+i,g_zhuqian_shuiguo[i]);
		}
		for(int i = 1 ; i <= 8;i++)
		{
			for(int j = 1; j <= 8; j++)
			{
				PlayerPrefs.SetInt("g_zhuqian_shuiguo"+(i.ToString())+"_"+(j.ToString()),g_shuiguo_data[i,j]);
			}
		}
	}

	// Use this for initialization
	void Awake () {		
		G_MonkeyStoreGame = this;
		// The presence of the "g_isGameing" entry alone decides whether a save exists.
		if(Serialization.isExist("g_isGameing"))
		{
			LoadGameStoreData();
		}
		else
		{
			SaveGameStoreData();

		}
	}
	void Start()
	{
		G_MonkeyStoreGame = this;  
	}
	
	// Update is called once per frame
	void Update () {
		G_MonkeyStoreGame = this;	
	}
}
