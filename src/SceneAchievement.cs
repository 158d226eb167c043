/*
 * Persists the Iskey flag under the object's name through Serialization; save calls
 * SendAchievements first.
 */
using UnityEngine;

public class SceneAchievement : AchievementBase {

 
    public bool Iskey;

    public int jiangli;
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
