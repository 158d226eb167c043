/*
 * Flag saved under the object's name; save first calls SendAchievements, then writes Iskey.
 */
using UnityEngine;

public class LianJiAchievement  : AchievementBase {
   public bool Iskey;
   public int lianjishu;
	public int jiangli;
	public void save()
	{
		SendAchievements();
	
		Serialization.save<bool> (name,Iskey);
	}
	public void read()
	{Iskey=	Serialization.read<bool> (name);}
}
