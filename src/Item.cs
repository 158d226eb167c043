/*
 * Keeps a stock of uses in an Info record: a click during play spends one and calls the subclass's
 * use(). Outside "wuxian" mode the stock is saved through Serialization under the object's name
 * and shown on a numTexture. In "wuxian" mode an empty stock replaces the item with a powerItem
 * prefab. addCount then steps a charge counter that reveals the prefab's q5 to q2 parts in turn.
 * When the counter reaches level[index] the prefab is destroyed and a daojutexiao effect is
 * spawned. index is the upgrade tier, saved on its own under name+"level", and it picks the
 * thresholds, prices and materials.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class Item : MonoBehaviour
{
	/// <summary>
	/// Spent by onClick and filled by ItemManager.buy; loaded and saved as a whole by read and
	/// save.
	/// </summary>
	public Info info;
	/// <summary>
	/// Indexed by index: level[index] is the levelcount that finishes a charge in addCount. Awake
	/// rejects an empty array.
	/// </summary>
	public int[] level;
	/// <summary>
	/// Charge progress, raised only while info.count is 0; huanyuan and ItemManager.wuxianInit
	/// reset it to 0.
	/// </summary>
	public int levelcount;
	/// <summary>
	/// Upgrade tier, raised by ItemManager.upgrade. It selects entries of level, upgradePrice,
	/// ItemManager.ma1 and ItemManager.ma2, so it must stay inside all of them.
	/// </summary>
	private int _index;
	public int daojulevel;
	public int index {
		get { return _index; }
		set { _index = value; }
	}
	public int price = 10;
	/// <summary>
	/// Indexed by the current index: the gold needed to move to the next tier.
	/// </summary>
	public int[] upgradePrice;
	public bool zengsong;
	/// <summary>
	/// Created by updateItemCount in "wuxian" mode; addCount and HuanYanSe work on its q1–q5 and w5
	/// children.
	/// </summary>
	private GameObject powerItem;
	private void Awake ()
	
	{
		if (level.Length == 0) {
			throw new Exception ("level.Length == 0");
		}
	}

	
	/// <summary>
	/// Does nothing unless playing, unlocked and guanka is empty. _ItemA and _ItemC also need at
	/// least one Renderer under animalRoot, otherwise the click is ignored and no count is taken.
	/// </summary>
	protected virtual void onClick ()
	{
		if (App.singleton.isPlaying) {
			if ((info.isLock) ||Zoo6.singleton.currSceneInfo.guanka!=string.Empty){
			return;}
			if (info.count > 0) {
			if(name=="_ItemA"||name=="_ItemC"){
			if( GameObject.Find("animalRoot").GetComponentsInChildren<Renderer>().Length>0){
			info.count-=1;
			updateItemCount();
			use ();
			}
			}else{
			info.count-=1;
			updateItemCount();
			use ();
			}
			}else{
			}
		}
	}
	
	public  void removeall()
	{
		if(powerItem!=null)
		Destroy(powerItem);
	}
	/// <summary>
	/// Acts only at zero count: restarts charging, spawns the effect for one second with
	/// DaoJuJieSuo pointing back here, and drops powerItem.
	/// </summary>
	public  void huanyuan()
	{
	if(info.count==0){
	levelcount=0;
	GameObject cc = Instantiate(ItemManager.singleton.daojutexiao,transform.position,Quaternion.identity)as GameObject;
	cc.GetComponent<DaoJuJieSuo>().daoju=this;
	Destroy(cc,1);
	if(powerItem!=null)
	Destroy(powerItem);
	
	}
	}
	public void addCount()
	{
	// Doubles every threshold for _ItemC.
	int factor=1;
	if(name=="_ItemC")
	{
	factor=2;
	}
	if(info.count==0)
	{
		levelcount++;
		// Thresholds fall as index rises and are tested by equality in an else-if chain, so each
		// fires once. Example with index 2 and factor 1: q5 at 5, q4 at 7, q3 at 9, q2 at 11, then
		// completion at level[2]. With _ItemC the same tier gives 10, 14, 18 and 22.
		if(levelcount==(7-index)*factor){
			powerItem.transform.Find("q5").renderer.enabled=true;
				powerItem.transform.Find("q5").GetComponent<zhendonghua>().enabled=true;
		}else if(levelcount==(9-index)*factor)
		{
			Destroy(	powerItem.transform.Find("q5").gameObject);
		
			powerItem.transform.Find("q4").renderer.enabled=true;
				powerItem.transform.Find("q4").GetComponent<zhendonghua>().enabled=true;
		}else if(levelcount==(11-index)*factor)
		{
			
			Destroy(	powerItem.transform.Find("q4").gameObject);
			powerItem.transform.Find("q3").renderer.enabled=true;
				powerItem.transform.Find("q3").GetComponent<zhendonghua>().enabled=true;
		}else if(levelcount==(13-index)*factor)
		{
			
			Destroy(	powerItem.transform.Find("q3").gameObject);
			powerItem.transform.Find("q2").renderer.enabled=true;
				powerItem.transform.Find("q2").GetComponent<zhendonghua>().enabled=true;
		}else if(level[index]==levelcount){
			
			
			Destroy(powerItem);
			GameObject cc = Instantiate(ItemManager.singleton.daojutexiao,transform.position,Quaternion.identity)as GameObject;
			cc.GetComponent<DaoJuJieSuo>().daoju=this;
			Destroy(cc,1);
	
		
		}
		
	}
	
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Empty hook: subclasses act here after onClick has already taken the count.
	/// </summary>
	protected  virtual void use()
	{
	}

	#region    -  道具保存&读取
	
	public void save ()
	{
		// In "wuxian" mode counts are never written.
		if(Zoo6UI.singleton.banben != "wuxian"){
			Serialization.save<Info> (name, info);
			updateItemCount ();
		}
	}

	
	public void savezengsong()
	{
		zengsong = true;
		PlayerPrefs.SetString ("zengsong"+name , "true");
	}
	public void readzengsong()
	{
		// Only a stored "true" sets the flag; any other value leaves zengsong as it was rather
		// than clearing it.
		string saved = PlayerPrefs.GetString ("zengsong"+name);
	if(saved == "true")
	{
	zengsong =true;
	}
	}
	public void saveLevel ()
	{
		Serialization.save<int> (name+"level", index);
	}
	public void readLevel()
	{
		index = Serialization.read<int> (name+"level");
	}
	public void DeleteFile()
	{
		Serialization.DeleteFile (name+"level");
		Serialization.DeleteFile (name);
	}
	public void read ()
	{
		// Fills the existing info in place.
		Serialization.read<Info> (name, info);
	}
	#endregion

	#region  -  道具显示颜色 & 保存

	/// <summary>
	/// In "wuxian" mode a zero count hides the item and builds a powerItem chosen by name (_ItemA,
	/// _ItemB, _ItemC, _ItemE map to xulicao 0–3), then colours it. A positive count shows the item
	/// and hides quan2 and the matching "suo" object. In other modes only the number display is
	/// refreshed.
	/// </summary>
	public void updateItemCount ()
	{
	if(Zoo6UI.singleton.banben == "wuxian"){
	if(info.count==0){
		GO.visible(transform.renderer,false);
		if(name=="_ItemA"){
		powerItem=Instantiate(ItemManager.singleton.xulicao[0],transform.position,Quaternion.identity)as GameObject;
		}else if(name=="_ItemB"){
		powerItem=Instantiate(ItemManager.singleton.xulicao[1],transform.position,Quaternion.identity)as GameObject;
		}else if(name=="_ItemC"){
                    powerItem = Instantiate(ItemManager.singleton.xulicao[2], transform.position, Quaternion.identity)as GameObject;
		}else if(name=="_ItemE"){
                    powerItem = Instantiate(ItemManager.singleton.xulicao[3], transform.position, Quaternion.identity)as GameObject;
		}
		HuanYanSe();
	
	}else{
	GO.visible(transform.renderer,true);
		GO.visible(transform.Find("quan2"),false );
		GO.visible(GameObject.Find("suo"+name),false );
	}
	}else{
			transform.Find("quan2/New Text").GetComponent<numTexture>().NumInt = info.count;
			transform.Find("quan2/New Text").GetComponent<numTexture>().SetNumber();
		}
	}
	
	/// <summary>
	/// Needs powerItem set. The q parts take ma1[index] and w5 takes ma2[index].
	/// </summary>
	public void HuanYanSe ()
	{
		
		powerItem.transform.Find("q5").renderer.material = ItemManager.singleton.ma1 [index];
		powerItem.transform.Find("q4").renderer.material = ItemManager.singleton.ma1 [index];
		powerItem.transform.Find("q3").renderer.material = ItemManager.singleton.ma1 [index];
		powerItem.transform.Find("q2").renderer.material = ItemManager.singleton.ma1 [index];
		powerItem.transform.Find("q1").renderer.material = ItemManager.singleton.ma1 [index];
		powerItem.transform.Find("w5").renderer.material = ItemManager.singleton.ma2 [index];
		
		

	
	}

	#endregion
	/// <summary>
	/// Written by Serialization under the item's name; a new item starts locked with two uses.
	/// </summary>
	[Serializable]
	public class Info
	{
	
		public bool isLock=true;
		public int count = 2;
	}
}
