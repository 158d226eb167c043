/*
 * Persists the Iskey flag under this object's name through Serialization; save first calls
 * SendAchievements.
 */
using UnityEngine;

public class fuHuoAchievement : AchievementBase {

    public bool Iskey;
    public int fuhuo;
    public int jiangli;



    public void save() {
        SendAchievements();
        Serialization.save<bool>(this.name, Iskey);
    }


    public void read() {
        Iskey = Serialization.read<bool>(this.name);

    }



}
