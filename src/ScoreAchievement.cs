/*
 * Keeps an achievement's unlocked flag, score and reward, saving the flag under the object's name.
 */
using UnityEngine;


public class ScoreAchievement : AchievementBase
{
    public bool Iskey=false;
    public int score;
    public int jiangli;
    /*
     * 是否解锁
     */
    public void save()
    {
        SendAchievements();
        Serialization.save(this.name, Iskey);
    }
    
    public void read()
    {
        Iskey = Serialization.read<bool>(this.name);
    }
}
