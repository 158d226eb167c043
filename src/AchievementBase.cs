/*
 * Reports an achievement to the iOS plugin under an identifier derived from chuanbaHDName.
 */
using UnityEngine;

public class AchievementBase : MonoBehaviour {
	public string chuanbaHDName=string.Empty;
	public int goldjiangli;
	/// <summary>
	/// 传八，大作战
	/// </summary>
	public void SendAchievements()
	{
		string[] split = chuanbaHDName.Split(new char[]{'.'});
		var date = split[0];
		// For example, "abcXY.def" becomes "abc.def".
		date = date.Substring(0,date.Length-2);	
		date = date+".";
		date = date+split[1];
		PluginIOS.SendAchievements(date, 100);
	}
}
