/*
 * Keeps an unlocked flag, Iskey, persisted with Serialization under name. save reports through
 * SendAchievements before writing the flag.
 */
using UnityEngine;
/*金币成就*/
public class GoldAchievement : AchievementBase {
	
	public bool Iskey;
	public int gold; //金币数量
	public int jiangli;//解锁奖励
	/*保存数据*/
	public void save()
	{
		SendAchievements();
		Serialization.save<bool>(name,Iskey);
	}
	/*读取数据*/
	public void read()
	{
		Iskey = Serialization.read<bool>(name);
	}
}
