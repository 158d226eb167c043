/*
 * Singleton that owns gold and drives every item listed in itemsObjects. Start loads saved state
 * and fetches the gold achievements. Later calls buy, upgrade or add gold, then notify Zoo6 of the
 * new total. Some gold-changing calls persist gold and others leave saving to saveGold or addGold.
 * addGold also unlocks gold achievements whose thresholds the new total reaches and shows a popup
 * for each.
 */
using UnityEngine;
using System;

public class ItemManager : MonoBehaviour
{
	public GameObject daojutexiao;
	public GameObject[] xulicao;
	protected static ItemManager _singleton = null;
	public static ItemManager singleton {
		get { return _singleton; }
	}
	
	
	public GameObject[] itemsObjects;
	
	public int gold = 1000;
	private GoldAchievement[] ga;
	public Material[] ma1;
	public Material[] ma2;
	public bool ItemMessage;
	public int zengsong;
	public bool sanxingzengsong;
	/// <summary>
	/// A second instance throws, so only one manager can exist.
	/// </summary>
	private void Awake ()
	{
		if (_singleton != null) {
			throw new Exception ();
		}
		_singleton = this;
	}

	/// <summary>
	/// Order matters: read restores gold before notifyGold reports it. ga is fetched here and must
	/// be set before any addGold call, because addGold iterates it.
	/// </summary>
	private void Start ()
	{
				sanxingread ();
				read ();
				readItemMessage ();
				Zoo6.singleton.notifyGold (gold);
				ga = MonkeySceneManager.G_MonkeySceneManager.Start_chengjiubang_Gold();
				MonkeySceneManager.G_MonkeySceneManager.HideGameScene_A ();
	}

	#region  -  消息保存&读取

	public void saveItemMessage ()
	{
		ItemMessage = true;
		PlayerPrefs.SetString ("ItemMessage" , "true");
	}
	private void readItemMessage()
	{
		// Only the exact string "true" sets ItemMessage.
		string i = PlayerPrefs.GetString ("ItemMessage");
		if(i == "true"){
		ItemMessage =true;
		}
	}
	
	#endregion

	#region  -  道具的保存& 读取
	
	public void save ()
	{
		foreach (GameObject g in itemsObjects) {
			g.GetComponent<Item> ().save ();
		}
	}

	public void RemoveAll()
	{
		foreach (GameObject g in itemsObjects) {
			g.GetComponent<Item> ().removeall();
		}
	}
	/// <summary>
	/// Reloads each item's Info, then refreshes its display.
	/// </summary>
	public void ItemInit ()
	{
		foreach (GameObject g in itemsObjects) {
			
			g.GetComponent<Item> ().read ();
			g.GetComponent<Item> ().updateItemCount ();
		}
	}
	/// <summary>
	/// Puts every item into an unlocked, one-use, zero-charge state and rebuilds its display.
	/// </summary>
	public void wuxianInit(){
		foreach(GameObject g in itemsObjects){
			g.GetComponent<Item>().info.isLock = false;
			g.GetComponent<Item>().info.count = 1;
			g.GetComponent<Item> ().levelcount=0;
			g.GetComponent<Item>().updateItemCount();
		}
	}
	public void guankaItemInfoInit(){
		foreach(GameObject g in itemsObjects){
			g.GetComponent<Item>().info.isLock = true;
		}
	}
	public void read ()
	{
		// A stored 0 is treated as no save and keeps the current gold, which defaults to 1000.
		if(Serialization.read<int>(name) == 0){
	
		}else{
			gold =Serialization.read<int> (name);
		}		
		// Per-item data, tiers and zengsong flags are loaded only outside "wuxian" mode.
		if(Zoo6UI.singleton.banben != "wuxian")
		{
		foreach (GameObject g in itemsObjects) {
			g.GetComponent<Item> ().read ();
			g.GetComponent<Item> ().readLevel();
			g.GetComponent<Item>().readzengsong();
		}}
	}
	
	public Item getItem (string name)
	{
		// Looks up a direct child with a leading underscore; for example "ItemA" finds _ItemA.
		return transform.Find ("_" + name).GetComponent<Item> ();
	}

	
	public bool upgrade (Item item)
	{
		// index stops at level.Length-1. With three levels, index goes 0→1→2 and later calls
		// return false. upgradePrice needs an entry for each index below the last.
		if (item.index < item.level.Length- 1 && gold >= item.upgradePrice [item.index]) {
			gold -= item.upgradePrice[item.index];
			item.index++;
			Zoo6.singleton.notifyGold (gold);
			item.saveLevel();
			return true;
		}
		return false;
	}
	#endregion
	/*
	 * 
	 * 道具
	 * 
	 * 道具购买
	 * 
	 */
	
	public void Addcount ()
	{
		// Runs huanyuan on each item, which only affects items at zero count.
		foreach (GameObject g in itemsObjects) {
			
			g.GetComponent<Item> ().huanyuan ();
			
			
		}
	}
	public bool buy (Item item, int count)
	{
		// Adds stock and charges price*count but saves neither. A locked item throws only after
		// the gold check passes.
		if (gold >= item.price * count) {
			if (item.info.isLock) {
				throw new Exception ();
			}
			item.info.count += count;
		
			gold -= item.price * count;
			Zoo6.singleton.notifyGold (gold);
	
				
				
			return true;
		}
		return false;
	}

	/// <summary>
	/// No lock check, but the item and gold are saved right away.
	/// </summary>
	public bool buy (Item item)
	{
		if (gold >= item.price) {
			item.info.count ++;
			gold -= item.price;
			item.save ();
			saveGold ();
			return true;
		}
		return false;
	}
	
	/*
	 *
	 *
	 * 金币消耗
	 *
	 * 删除对象
	 */
	public void DeleteFile(){
		
		// Removes every item's files, the gold save and the "sanxing" flag.
		foreach (GameObject g in itemsObjects) {
			g.GetComponent<Item> ().DeleteFile ();
		
		}
		Serialization.DeleteFile (name);
		Serialization.DeleteFile ("sanxing");
	}
	public bool chongsheng(int chongshengjibi){
		// Deducts and notifies but does not save gold.
		if(gold >= chongshengjibi){
			gold -= chongshengjibi;
			Zoo6.singleton.notifyGold (gold);
			return true;
		
		}
		return false;
	}

	
	#region  -  gold 的add& 保存&读取

	
	public void addGold (int count)
	{
		// Caps gold at 99999999.
		if (gold + count > 99999999) {
			gold = 99999999;
		} else {
		gold += count;
		}
		Serialization.save<int> (name, gold);
		Zoo6.singleton.notifyGold (gold);
		for(int i = 0; i < ga.Length ; i++)
		{
		// Iskey makes each achievement fire once. Each unlock is saved and reported to
		// Accomplishments, adds its jiangli reward, and shows a popup at jiesuochengjiu that plays
		// chengjiuyinxiao and is destroyed after DestoryTime.
		if(ga[i].Iskey == false && gold >= ga[i].gold)
		{
		ga[i].Iskey= true;
		ga[i].save();
		Accomplishments.singleton.JieSuo(ga[i].name,ga[i].Iskey);
			Accomplishments.singleton.chengjiushu+=1;
					Accomplishments.singleton.chengjiujiangli+=ga[i].jiangli;
				GameObject  popup = Instantiate(Accomplishments.singleton.chengjiu,GameObject.Find("jiesuochengjiu").transform.position,Quaternion.identity)as GameObject;
					popup.transform.Find("chengjiu").GetComponent<MeshFilter>().mesh= ga[i].GetComponent<MeshFilter>().mesh;
					popup.transform.Find("chengjiu").renderer.material=ga[i].renderer.material;
					popup.AddComponent<AudioSource>();
					popup.audio.clip = Accomplishments.singleton.chengjiuyinxiao;
					popup.audio.rolloffMode=AudioRolloffMode.Custom;
					popup.audio.Play();
				
					popup.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
					GO.visible(popup,true);
					Destroy(popup,Accomplishments.singleton.DestoryTime);
		}
	
	
	}
	
	
	}
	
	public void saveGold ()
	{
		Serialization.save<int> (name, gold);
		Zoo6.singleton.notifyGold (gold);
	}
	
	
	
	
	
	#endregion
	public void addItem ()
	{
		
		foreach (GameObject g in itemsObjects) {
			// Advances the charge of every item; only zero-count items respond.
			g.GetComponent<Item> ().addCount ();
			
			
			
		}
		
		
		
	}
	
	public void sanxingsave()
	{
		Serialization.save<bool>("sanxing",sanxingzengsong);
	}
	private void sanxingread()
	{
		sanxingzengsong = Serialization.read<bool>("sanxing");
	}
}
