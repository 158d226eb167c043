/*
 * Fills the columns under root with animals and keeps them moving down. Each new animal is a
 * weighted pick among infos whose spawnLevel the current level has reached. begin fills every
 * column. autoSpawnAnimal then keeps raising the level, shifting each column down one slot and
 * adding a new animal at the top, and reschedules itself until a column is full or the pass level
 * ends the game. Objects tagged jiaoxue skip all spawning.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AnimalBuilder : MonoBehaviour 
{
	[Serializable]
	public class Info
	{
		public Animal animalPrefab;
		public int spawnLevel;
		public float spawnProbability = 1;
		[NonSerialized]
		public float probabilityBegin;
		[NonSerialized]
		public float probabilityEnd;
	}
	
	Transform root;
	public int teamId;
	
	int _level;
	
	public Info[] infos;
	float totalProbability;
	public int yMaxCount = 5;
	public float yOffset = 1.5f;
	public int huanbeijing = 20;
	public int kaishidongwushu = 3;
	int index = 1;
	public int wannengdongwuchuxian = 7;

	protected static AnimalBuilder _singleton = null;
	public static AnimalBuilder singleton
	{
		get
		{
			return _singleton;
		}
	}
	
	protected void Awake()
	{
		_singleton = this;
		init();
	}
	
	void init()
	{
		root = transform.Find("root");
		if(root==null)
			throw new Exception("root == null");
		root = transform.Find("root");
		
	}
	
	void Start ()
	{
		// An orthographic size of 7 selects the higher of the two fixed heights.
		if(GameObject.Find("Main Camera").camera.orthographicSize == 7)
		{
			transform.position = new Vector3(transform.position.x, 0.2f, transform.position.z);
		}
		else
		{
			transform.position = new Vector3(transform.position.x, -0.8f, transform.position.z);
		}
	}

	public int level
	{
		get
		{
			return _level;
		}
		set
		{
			_level = value;
			Zoo6.singleton.notifyLevel(_level);
			if(Zoo6UI.singleton.banben == "wuxian"){
				// In the wuxian build, every huanbeijing-th level switches to the next background;
				// with the default of 20 that is levels 20, 40 and so on.
				if(_level > 0 && _level % huanbeijing == 0)
				{
					GameObject.Find("mainPanel/Dicount").GetComponent<RandomBackGround>().ShunXuShow();
				}
			}
		}
	}
	
	public int animalCount
	{
		get
		{
			int rez = 0;
			foreach(Info info in infos)
			{
				if(level >= info.spawnLevel)
				{
					rez ++;
				}
			}
			return rez;
		}
	}
	
	public void begin()
	{
		level = 0;
		calculateTotalProbability();
		if(tag != "jiaoxue")
		{
		foreach(Transform q in root)
		{
			for(int i=0; i<yMaxCount; i++)
			{
				Animal animal = spawn();
				animal.transform.parent = q;
				// Slots run downward from the column origin: yOffset 1.5 and yMaxCount 5 give −1.5
				// to −7.5.
				animal.transform.localPosition = yOffset*(i+1)*Vector3.down;
				animal.transform.localRotation = Quaternion.identity;
			}
		}
		}
	}

	public void end()
	{
		_singleton = null;
	}

	void calculateTotalProbability()
	{
		totalProbability = 0;
		foreach(Info info in infos)
		{
			if(level >= info.spawnLevel)
			{
				// Builds back-to-back ranges. Eligible weights 1, 2, 1 give [0,1), [1,3), [3,4)
				// with a total of 4, so a roll of 2.5 picks the second info.
				info.probabilityBegin = totalProbability;
				totalProbability += info.spawnProbability;
				info.probabilityEnd = totalProbability;
			}
		}
	}
	
	Animal spawn()
	{
		float probability = UnityEngine.Random.Range(0,totalProbability);
		Info rezInfo = null;
		foreach(Info info in infos)
		{
			if(level >= info.spawnLevel && 
			   probability >= info.probabilityBegin && probability < info.probabilityEnd)
			{
				rezInfo = info;
				break;
			}
		}
		
		GameObject obj = Instantiate(rezInfo.animalPrefab.gameObject) as GameObject;
		return obj.GetComponent<Animal>();
	}
	/// <summary>
	/// 无限版本的动物设置,动物出现的等级
	/// </summary>
	public void wuxianbanbeninit()
	{

		if(wannengdongwuchuxian < 3)
			throw new Exception("wannengdongwuchuxian < 3");
		// From kaishidongwushu on, spawnLevel grows by addcount per info. The last info gets
		// addcount × (wannengdongwuchuxian − kaishidongwushu): with addcount 10, kaishidongwushu
		// 3, six infos and 7, the levels are 10, 20 and 40. index is a field and is not reset, so
		// a second call keeps counting from where the first stopped.
		for(int i = kaishidongwushu; i < infos.Length; i++)
		{
			if(i == infos.Length-1)
			{
				infos[i].spawnLevel = Zoo6.singleton.currSceneInfo.addcount*(wannengdongwuchuxian - kaishidongwushu);
			}
			else
			{
				infos[i].spawnLevel = Zoo6.singleton.currSceneInfo.addcount*index;
			}
			index++;
		}
	}
	
	public void Upgrade()
	{
		if(infos.Length == 0)
			throw new Exception("infos.Length == 0");
		Shop2 shop = MonkeySceneManager.G_MonkeySceneManager.NormalShopView_2_Obj.GetComponent<Shop2>();
		// Only the last info's weight is replaced, using the shop's table at its current index.
		infos[infos.Length-1].spawnProbability = shop.jilvdizeng[shop.index];
	}

	public void autoSpawnAnimal()
	{
		if(root==null)
			return;
		foreach(Transform q in root)
		{
			int animalCount = getAnimalCountInQueue(q);
			// One full column stops the whole chain, since nothing is rescheduled after this
			// return.
			if(animalCount >= yMaxCount)
			{
				return;
			}
		}

		level ++;
		// A passLevel of −1 means there is no end; each level adds an item instead.
		if(Zoo6.singleton.currSceneInfo.passLevel !=-1)
		{
			if(level >= Zoo6.singleton.currSceneInfo.passLevel)
			{
				if(tag != "jiaoxue")
				{
					Zoo6.singleton.gameover(true);
					return;
				}
			}
		}
		else if(Zoo6.singleton.currSceneInfo.passLevel ==-1)
		{
			ItemManager.singleton.addItem();
		}
		if(tag != "jiaoxue")
		{
		foreach(Transform q in root)
		{
			tweenDown(q);
		}
		
		calculateTotalProbability();
		foreach(Transform q in root)
		{
			Animal animal = spawn();
			animal.transform.parent = q;
			animal.transform.localPosition = Vector3.zero;
			animal.transform.localRotation = Quaternion.identity;
			animal.tweenDown(yOffset);
		}

		// The next step comes 0.65 s later, after the 0.5 s downward tween has finished.
		new Caller(0.65f, new Tween.Function(autoSpawnAnimal)).addToTweener(App.tweener);
		}
	}

	int getAnimalCountInQueue(Transform q)
	{
		int rez = 0;
		foreach(Transform n in q)
		{
			Animal animal = n.GetComponent<Animal>();
			if(animal!=null)
			{
				rez++;
			}
		}
		return rez;
	}
	
	void tweenDown(Transform q)
	{
		foreach(Transform n in q)
		{
			Animal animal = n.GetComponent<Animal>();
			if(animal!=null)
			{
				animal.tweenDown(yOffset);
			}
		}
	}

	public void refresh()
	{
		// Replacements are collected during the loop and re-parented afterwards, so the hierarchy
		// being enumerated does not change while it is walked.
		List<Transform> qList = new List<Transform>();
		List<Animal> targetAnimalList = new List<Animal>();
		List<Animal> deadAnimalList = new List<Animal>();

		foreach(Transform q in root)
		{
			foreach(Transform n in q)
			{
				Animal animal = n.GetComponent<Animal>();
				if(animal!=null)
				{
					Animal newAnimal = spawn();
					qList.Add(q);
					targetAnimalList.Add(newAnimal);
					newAnimal.transform.position = animal.transform.position;

					animal.dead();

					deadAnimalList.Add(animal);
				}
			}
		}

		foreach(Animal animal in deadAnimalList)
		{
			animal.transform.parent = App.singleton.temp;
		}

		for(int i=0; i<qList.Count; i++)
		{
			Transform q = qList[i];
			Animal animal = targetAnimalList[i];
			Vector3 pos = animal.transform.position;

			animal.transform.parent = q;
			animal.transform.position = pos;
		}
		
	}
	
	public void removeLast()
	{
		foreach(Transform q in root)
		{
			Transform last = null;
			foreach(Transform n in q)
			{
				if(last == null)
				{
					last = n;
					continue;
				}
				
				// The lowest child by world height is the one removed from each column, and it
				// must carry an Animal.
				if(last.position.y > n.position.y)
				{
					last = n;
				}
			}
			if(last != null)
			{
				Animal animal = last.GetComponent<Animal>();
				animal.dead();
				animal.transform.parent = App.singleton.temp;
			}
		}
		// With room freed in every column, this raises the level and spawns a new top row.
		autoSpawnAnimal();
	}



}
