/*
 * Drives the spear. A thrust tweens the spear model forward, and on every tween step a ray from
 * pikePos to attackPoint picks up animals in animalLayerMask and stacks them under animalRoot,
 * with the newest at the bottom. Releasing tweens the model back. If anything was picked up, the
 * stack is sorted top-first, runs of at least minRemoveCount matching teamIds (9 matches any) are
 * removed and scored, combo displays and achievements update, and the outcome is decided. The
 * stack's state is simply animalRoot's children, reported to Zoo6 through updateState.
 * onAttackBegin or onAttackBegin2 must precede onAttackEnd, since onUpdate sets isHit, which
 * onAttackEnd reads and clears.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Pike : MonoBehaviour
{



    /// <summary>
    /// Ray origin in onUpdate; the ray runs from here to attackPoint, so its length follows the
    /// spear tip as the model tweens.
    /// </summary>
    public Transform pikePos;
    /// <summary>
    /// Outside the jiaoxue tag, more children than this under animalRoot after removals ends the
    /// run in gameoverTest.
    /// </summary>
    public int maxAttackCount = 6;
    /// <summary>
    /// Shortest run sameRemove removes, and the stack size below which gameoverTest skips removal
    /// outside the jiaoxue tag.
    /// </summary>
    public int minRemoveCount = 3;
    public int[] indexOrders;
    public float moveTime = 0.5f;
    /// <summary>
    /// Vertical spacing between stacked animals in animalRoot's local space.
    /// </summary>
    public float animalOffsetY = 2;
    /// <summary>
    /// Seconds each spawned combo display lives.
    /// </summary>
    public float DestroyTime = 1.5f;
    /// <summary>
    /// Number of consecutive hitting thrusts that cleared a run; a hitting thrust that clears
    /// nothing resets it, and so does ChongLai.
    /// </summary>
    public int combo;
    /// <summary>
    /// Indexed by TanGold's score band, so it needs four entries.
    /// </summary>
    public GameObject[] gold = new GameObject[4];

    public GameObject[] gameObjects;


    
    private Transform pikeModel;
    /// <summary>
    /// Rest position restored by the return tween and by end().
    /// </summary>
    private Vector3 pikeModelOriginalPos;
    
    /// <summary>
    /// Tween settings for the forward thrust and for the return.
    /// </summary>
    public Tween.Info attackBeginInfo;
    public Tween.Info attackEndInfo;
    /// <summary>
    /// Offset added to pikeModel's local position by the thrust tween.
    /// </summary>
    public Vector3 attackDistance;
    Transform attackPoint;
    public Transform animalRoot;
   
    protected static Pike _singleton = null;
    public static Pike singleton
    {
        get
        {
            return _singleton;
        }
    }


    /// <summary>
    /// Only one Pike may exist; a second Awake throws, so _singleton always names the first
    /// instance.
    /// </summary>
    void Awake()
    {
        if (_singleton != null)
        {
            throw new System.Exception();
        }
        _singleton = this;
        init();
    }


    /// <summary>
    /// Looks up the required children by path and throws if any is missing, so later code uses
    /// pikeModel, attackPoint and animalRoot without null checks.
    /// </summary>
    void init()
    {
        pikeModel = transform.Find("pikeModel");
        if (pikeModel == null)
        {
            throw new Exception("pikeModel == null");
        }
        pikeModelOriginalPos = pikeModel.localPosition;

        attackPoint = transform.Find("pikeModel/attackPoint");
        if (attackPoint == null)
        {
            throw new Exception("pikeModel/attackPoint == null");
        }
        animalRoot = transform.Find("pikeModel/animalRoot");
        if (animalRoot == null)
        {
            throw new Exception("pikeModel/animalRoot == null");
        }

        GO.visible(this, false);
    }


    /// <summary>
    /// The spear ray only finds colliders on these layers.
    /// </summary>
    public LayerMask animalLayerMask;
    
    /// <summary>
    /// Set by onUpdate when a thrust spears an animal; onAttackEnd reads it to decide whether
    /// removal and combo logic run, then clears it.
    /// </summary>
    bool isHit;
    public void begin()
    {
        GO.visible(this, true);
        updateState();
    }
    

    /// <summary>
    /// Removes tweens keyed on pikeModel from App.tweener before restoring its rest position, then
    /// destroys every Animal still stacked.
    /// </summary>
    public void end()
    {
        GO.visible(this, false);
        App.tweener.removeByKey(pikeModel);
        pikeModel.transform.localPosition = pikeModelOriginalPos;
        Animal[] animals = animalRoot.GetComponentsInChildren<Animal>();
        foreach (Animal animal in animals)
        {
            animal.destroy();
        }
    }

    /// <summary>
    /// Ignored unless App.singleton.isPlaying is true.
    /// </summary>
    public void moveTo(Vector3 pos)
    {
        if (App.singleton.isPlaying == true)
        {
            this.transform.position = pos;
        }
    }
    /// <summary>
    /// Set to 0 at each thrust start and to 1 by sameRemove when it removes animals; onAttackEnd
    /// uses it to extend or reset combo.
    /// </summary>
    int cleared;
    public GameObject obj;
    GameObject objInstance;

    /// <summary>
    /// Combo sounds, indexed like Showcombo: combo - 2, clamped to the last Showcombo slot.
    /// </summary>
    public AudioClip[] s1;
    public AudioClip s2;
    void PlaySound(AudioClip s)
    {
        audio.clip = s;
        audio.Play();
    }
    /// <summary>
    /// Combo display prefabs; entry k is used for combo k + 2, and the last entry for every higher
    /// combo.
    /// </summary>
    public GameObject[] Showcombo;
    public Material cb;
    public GameObject xiaochutexiao;
    public Transform shengchengdian;
    /// <summary>
    /// objInstance is created only once per thrust and destroyed in onAttackEnd; the null check stops
    /// repeated presses from stacking copies.
    /// </summary>
    public void onAttackBegin()
    {
        // Converts the mouse position to world space; only x and y are used, and z is set to 0.
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (objInstance == null)
        {
            objInstance = Instantiate(obj, new Vector3(point.x, point.y, 0), Quaternion.identity) as GameObject;
        }

        // onUpdate runs on every tween step and raycasts along the spear; cleared is reset so combo only
        // grows if this thrust clears something.
        new Tween(pikeModel, attackBeginInfo).by("localPosition", attackDistance).addToTweenerRemoveLast(App.tweener).onUpdate =  onUpdate;
        cleared = 0;
    }

    /// <summary>
    /// Same as onAttackBegin, but places the object at the given position instead of the mouse
    /// position.
    /// </summary>
    public void onAttackBegin2(Vector3 pos)
    {
        if (objInstance == null)
        {
            objInstance = Instantiate(obj, new Vector3(pos.x,pos.y, 0), Quaternion.identity) as GameObject;
        }

        new Tween(pikeModel, attackBeginInfo).by("localPosition", attackDistance).addToTweenerRemoveLast(App.tweener).onUpdate  = onUpdate;
        cleared = 0;
    }

    private LianJiAchievement[] lja;
    /// <summary>
    /// Fetches the combo achievements once; lianjichengjiu does nothing while this stays null.
    /// </summary>
    void Start()
    {
        lja = MonkeySceneManager.G_MonkeySceneManager.Start_chengjiubang_LianJi();
    }

    /// <summary>
    /// Unlocks at most one locked achievement whose lianjishu equals combo - 1, the number shown on
    /// screen; for example, combo 4 matches lianjishu 3. The unlock is saved, counted and rewarded
    /// in Accomplishments. A popup copying the achievement's mesh and material is spawned at the
    /// jiesuochengjiu object and destroyed after DestoryTime.
    /// </summary>
    private void lianjichengjiu()
    {

        if (lja != null)
        {
            if (lja.Length >0)
            {
                for (int i = 0; i < lja.Length; i++)
                {
                    if (!lja[i].Iskey)
                    {
                        if (combo-1 == lja[i].lianjishu)
                        {
                            lja[i].Iskey = true;
                            lja[i].save();
                            Accomplishments.singleton.JieSuo(lja[i].name, lja[i].Iskey);

                            Accomplishments.singleton.chengjiushu++;
                            Accomplishments.singleton.chengjiujiangli += lja[i].jiangli;

                            GameObject obj = Instantiate(Accomplishments.singleton.chengjiu, GameObject.Find("jiesuochengjiu").transform.position, Quaternion.identity) as GameObject;
                            obj.transform.FindChild("chengjiu").GetComponent<MeshFilter>().mesh = lja[i].GetComponent<MeshFilter>().mesh;
                            obj.transform.FindChild("chengjiu").renderer.material = lja[i].renderer.material;
                            obj.AddComponent<AudioSource>();
                            obj.audio.clip = Accomplishments.singleton.chengjiuyinxiao;
                            obj.audio.rolloffMode = AudioRolloffMode.Custom;
                            obj.audio.Play();
                            obj.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                            GO.visible(obj, true);
                            Destroy(obj, Accomplishments.singleton.DestoryTime);
                            break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Picks a gold prefab by score band and spawns it at the origin: below 20 uses gold[0], 20 to
    /// 29 gold[1], 30 to 39 gold[2], 40 and up gold[3]; for example, 25 spawns gold[1].
    /// </summary>
    public void TanGold(int score)
    {
        if (score < 20)
        {
            Instantiate(gold[0], new Vector3(0, 0, 0), Quaternion.identity);
        }
        else if (score >= 20 && score < 30)
        {
            Instantiate(gold[1], new Vector3(0, 0, 0), Quaternion.identity);
        }
        else if (score >= 30 && score < 40)
        {
            Instantiate(gold[2], new Vector3(0, 0, 0), Quaternion.identity);
        }
        else if (score >= 40)
        {
            Instantiate(gold[3], new Vector3(0, 0, 0), Quaternion.identity);
        }
    }

    /// <summary>
    /// The return tween runs after every thrust, and its completion calls
    /// AnimalBuilder.singleton.autoSpawnAnimal. Removal, combo and saving run only if this thrust
    /// speared something, so a miss leaves combo unchanged.
    /// </summary>
    public void onAttackEnd()
    {
        Destroy(objInstance);
        new Tween(pikeModel, attackEndInfo).to("localPosition", pikeModelOriginalPos).addToTweenerRemoveLast(App.tweener).onComplete = AnimalBuilder.singleton.autoSpawnAnimal;
        if (isHit == true)
        {
            UIManager.singleton.playSound2d(s2);
            // gameoverTest sets cleared to 1 when a run is removed, so it must run before the combo
            // check reads cleared.
            gameoverTest();
            // Reports the stack size after removals.
            updateState();
            if (cleared > 0)
            {
                combo++;
            }
            else
            {
                combo = 0;
            }
            if (combo>1)
            {
                Zoo6.singleton.lianji();
                if (Zoo6.singleton.currSceneInfo.GetComponent<ComboTishi>()!=null)
                {
                    Zoo6.singleton.currSceneInfo.GetComponent<ComboTishi>().enabled = true;
                }
                // Combo 2 uses Showcombo[0]; the number shown is combo - 1, so the first repeat
                // reads 1.
                if (combo - 2 < Showcombo.Length)
                {
                    Showcombo[combo - 2].transform.Find("num").GetComponent<numTexture>().NumInt = combo - 1;
                    Showcombo[combo - 2].transform.Find("num").GetComponent<numTexture>().SetNumber();
                    Showcombo[combo - 2].transform.Find("num/c1").renderer.material = cb;
                    Showcombo[combo - 2].transform.Find("num/c2").renderer.material = cb;
                    PlaySound(s1[combo - 2]);
                    GameObject obj = Instantiate(Showcombo[combo - 2], new Vector3(-1, 0, -6), Showcombo[combo - 2].transform.rotation) as GameObject;
                    Destroy(obj, DestroyTime);
                    
                }
                else
                {
                    // Combos past the end of the array reuse the last display and sound, still
                    // showing the real count.
                    Showcombo[Showcombo.Length - 1].transform.Find("num").GetComponent<numTexture>().NumInt = combo - 1;
                    Showcombo[Showcombo.Length - 1].transform.Find("num").GetComponent<numTexture>().SetNumber();
                    Showcombo[Showcombo.Length - 1].transform.Find("num/c1").renderer.material = cb;
                    Showcombo[Showcombo.Length - 1].transform.Find("num/c2").renderer.material = cb;
                    PlaySound(s1[Showcombo.Length - 1]);
                    GameObject obj = Instantiate(Showcombo[Showcombo.Length - 1], new Vector3(-1, 0, -6), Showcombo[Showcombo.Length - 1].transform.rotation) as GameObject;
                    Destroy(obj, DestroyTime);
                }
                lianjichengjiu();
            }
            
            Zoo6.singleton.saveGameState();
        }
        // Cleared after every thrust, hit or not.
        isHit = false;
    }

    /// <summary>
    /// The ray length is the current distance to the tip, so only animals the tip has reached are
    /// found. Colliders already under animalRoot are skipped. A newly hit collider is moved to
    /// layer 0, and its parent Animal is placed at animalRoot's origin; updateAnimalPos then lifts
    /// the whole stack, leaving the newest at animalOffsetY and older ones higher.
    /// </summary>
    void onUpdate()
    {
        Vector3 distanceVector = attackPoint.position - pikePos.transform.position; 
        float currDistance = distanceVector.magnitude;
        Ray ray = new Ray(pikePos.transform.position, distanceVector);
        RaycastHit info;
        if (Physics.Raycast(ray, out info, currDistance, animalLayerMask.value))
        {
            if (info.transform.parent != animalRoot)
            {
                info.transform.gameObject.layer = 0;
                Animal currAnimal = info.transform.parent.GetComponent<Animal>();
                // With a chuanzhong texture, the body gets it at full texture scale with no
                // offset, and the animal gets unit scale.
                if (currAnimal.chuanzhong != null)
                {
                    currAnimal.transform.Find("mainRigidBody").renderer.material.mainTexture = currAnimal.chuanzhong;
                    currAnimal.transform.localScale = new Vector3(1,1,1);
                    currAnimal.transform.Find("mainRigidBody").renderer.material.mainTextureOffset = new Vector2(0,0);
                    currAnimal.transform.Find("mainRigidBody").renderer.material.mainTextureScale = new Vector2(1,1);
                }
                currAnimal.transform.parent = animalRoot;
                currAnimal.transform.localPosition = new Vector3(0, 0, -0.1f);
                currAnimal.transform.localRotation = Quaternion.identity;
                currAnimal.hit(info.point);
                updateAnimalPos();
                isHit = true;


            }
        }

    }
    /// <summary>
    /// True when every stacked animal has AnimalBuilder.singleton.teamId, including when the stack
    /// is empty; false at the first other teamId.
    /// </summary>
    bool isgameover()
    {
        foreach (Transform animal in animalRoot)
        {
            if (animal.GetComponent<Animal>().teamId != AnimalBuilder.singleton.teamId)
            {
                return false;
            }
        }
        return true;
    }


    /// <summary>
    /// Lifts every stacked animal by animalOffsetY. It is called after a new animal is placed at
    /// the origin, so with offset 2 three hits end at 6, 4 and 2, newest lowest.
    /// </summary>
    public void updateAnimalPos()
    {
        foreach (Transform animal in animalRoot)
        {
            animal.localPosition = animal.localPosition + new Vector3(0, animalOffsetY);
        }
    }

    /// <summary>
    /// Restacks survivors in their order, from the bottom: the last (lowest) at animalOffsetY, the
    /// one above at 2*animalOffsetY, and so on.
    /// </summary>
    void updateAnimalPosByRemove(List<Animal> animals)
    {
        int i = 0;
        foreach (Animal animal in animals)
        {
            // Example with three survivors and offset 2: indices 0, 1 and 2 go to 6, 4 and 2.
            animal.transform.localPosition = new Vector3(0, animalOffsetY * (animals.Count - i), -0.1f);
            i++;
        }
    }

    /// <summary>
    /// Moving the animal under App.singleton.temp first makes animalRoot.childCount drop at once,
    /// so later checks in gameoverTest count only survivors.
    /// </summary>
    void removeAnimal(Animal animal)
    {
        animal.transform.parent = App.singleton.temp;
        animal.dead();
    }


    /// <summary>
    /// Expects the list sorted top to bottom. Each pass scans for a run of neighbours sharing a
    /// teamId, with 9 matching any team, and removes at most the first qualifying run. The next
    /// pass rescans from the top, so runs that close up after a removal can go too. Any removal
    /// sets cleared and scores the total removed.
    /// </summary>
    void sameRemove(List<Animal> animals)
    {
        int whileCount = 0;
        int removeCount = 0;
        // whileCount takes 0, 1 and 2 here, giving at most three passes; each also needs at least
        // minRemoveCount animals left.
        while (whileCount++ <= 2 && animals.Count >= minRemoveCount)
        {
            // runTeamId is the current run's team, beginIndex its first index, and index one past
            // its end.
            int runTeamId = animals[0].teamId;
            int beginIndex = 0; // 开始的值
            int index = 1;

            for (int i = 1; i < animals.Count; i++)
            {
                if (runTeamId == animals[i].teamId || animals[i].teamId == 9 || runTeamId == 9)
                {
                    index++;
                    // A run led by 9 takes the team of the next animal it absorbs.
                    if (runTeamId == 9)
                    {
                        runTeamId = animals[i].teamId;
                    }
                    else if (runTeamId != 9 && animals[i].teamId == 9 && (i + 1) < animals.Count && animals[i + 1].teamId != 9 && runTeamId != animals[i + 1].teamId && (index - beginIndex) < 3)
                    {
                        // A 9 between a short run and a different team starts a new run itself, so
                        // it joins the team below. Example with teams 1, 9, 2, 2 and
                        // minRemoveCount 3: the run restarts at the 9, which then takes team 2,
                        // and indices 1 to 3 are removed, leaving the 1.
                        runTeamId = animals[i].teamId;
                        beginIndex = i;
                        index = i + 1;
                    }
                    
                    // A run reaching the bottom of the stack has no mismatch to close it, so it is
                    // checked here.
                    if (index == animals.Count)
                    {
                        if (sameRemove(animals, beginIndex, index))
                        {
                            removeCount += index - beginIndex;
                            break;
                        }
                    }
                }
                else
                {
                    // A different team ends the run: remove it if long enough, else start a new
                    // run at i. Example 1, 1, 2, 2, 2: the two 1s fail, then the 2s run to the end
                    // and are removed.
                    if (sameRemove(animals, beginIndex, index))
                    {
                        removeCount += index - beginIndex;
                        break;
                    }
                    runTeamId = animals[i].teamId;
                    beginIndex = i;
                    index = i + 1;
                }
            }
        }

		// removeCount sums every run removed over all passes.
		if (removeCount > 0)
        {
            cleared = 1;
            Zoo6.singleton.calculateScore(removeCount);
        }
    }

    /// <summary>
    /// Removes animals in [beginIndex, endIndex) when that span holds at least minRemoveCount. It
    /// kills each animal, spawns the effect at shengchengdian for two seconds and deletes the span
    /// from the list, so later indices shift down. Returns whether it removed anything.
    /// </summary>
    bool sameRemove(List<Animal> animals, int beginIndex, int endIndex)
    {
        if (endIndex - beginIndex >= minRemoveCount)
        {
            GameObject effect = Instantiate(xiaochutexiao, shengchengdian.position, xiaochutexiao.transform.rotation) as GameObject;
            Destroy(effect,2f);
            for (int i = beginIndex; i < endIndex; i++)
            {
                removeAnimal(animals[i]);
            }


            string removeTeamIds = "beginIndex=" + beginIndex + "\nendIndex=" + endIndex + "\nendIndex-beginIndex=" + (endIndex - beginIndex) + "\n remove teamIds=";
            for (int i = beginIndex; i < endIndex; i++)
            {
                removeTeamIds += animals[i].teamId + ", ";
            }
            animals.RemoveRange(beginIndex, endIndex - beginIndex);
			return true;
        }
        return false;
    }

    /// <summary>
    /// Orders by local y, descending, so index 0 is the highest and oldest animal on the spear.
    /// </summary>
    static int compare(Animal x, Animal y)
    {
        if (x.transform.localPosition.y < y.transform.localPosition.y)
        {
            return 1;
        }
        else if (x.transform.localPosition.y > y.transform.localPosition.y)
        {
            return -1;
        }
        return 0;        
    }

    /// <summary>
    /// Kills the top animal and restacks the remaining ones in their slots; nothing happens on an
    /// empty spear.
    /// </summary>
    public void removeTop()
    {
        if (animalRoot.childCount == 0)
        {
            return;
        }
        List<Animal> animals = new List<Animal>();
        foreach (Transform animal in animalRoot){
            animals.Add(animal.GetComponent<Animal>());
        }
        animals.Sort(compare);

        animals[0].dead();
        animals[0].transform.parent = App.singleton.temp;


        updateAnimalPosByRemove(animals.GetRange(1, animals.Count - 1));
        updateState();
    }


	/// <summary>
	/// Kills and detaches every animal before updateState, so the reported count is 0.
	/// </summary>
	public void removeAll(){
        Animal[] animals = animalRoot.GetComponentsInChildren<Animal>();
        foreach (Animal animal in animals){
            animal.dead();
            animal.transform.parent = App.singleton.temp;
        }
        updateState();
    }

    /// <summary>
    /// Outside the jiaoxue tag, stacks shorter than minRemoveCount are left alone, and survivors
    /// are restacked only if removal changed the count. With tag jiaoxue, a stack holding any other
    /// teamId calls TiShi.Over and an empty stack calls TiShi.Win. Otherwise, more than
    /// maxAttackCount animals opens the revival panel when passLevel is -1, or else calls
    /// gameover(false).
    /// </summary>
    void gameoverTest()
    {
        // Searches this object's parent and its descendants for the AnimalBuilder whose tag
        // selects the rules below.
        AnimalBuilder builder = transform.parent.GetComponentInChildren<AnimalBuilder>();
        List<Animal> animals = new List<Animal>();
        foreach (Transform animal in animalRoot){
            animals.Add(animal.GetComponent<Animal>());
        }
        if (animals.Count < minRemoveCount && builder.tag != "jiaoxue")
        {
            return;
        }
        int animalsCount = animals.Count;
        animals.Sort(compare);
        sameRemove(animals);
        if (animalsCount != animals.Count){
            updateAnimalPosByRemove(animals);
        }
        
        if (builder.tag == "jiaoxue" && isgameover() == false)
        {
            Zoo6.singleton.currSceneInfo.GetComponent<TiShi>().Over(true);
        }
        else if(builder.tag == "jiaoxue"  && isgameover() == true && animalRoot.childCount==0 )
        {
            Zoo6.singleton.currSceneInfo.GetComponent<TiShi>().Win(true);
        }
        else if (animalRoot.childCount > maxAttackCount && builder.tag != "jiaoxue")
        {

            if (Zoo6.singleton.currSceneInfo.passLevel == -1)
            {
                MonkeySceneManager.G_MonkeySceneManager.ShowRenaScencePanel();
                GameUI.singleton.ShowInfo();
                Zoo6.singleton.gotoRenascencePanel();

            }
            else
            {
                Zoo6.singleton.gameover(false);
            }            
            
            
        }
    }

    /// <summary>
    /// Reports the current stack size to Zoo6; call it after any change to animalRoot's children.
    /// </summary>
    public void updateState()
    {
        Zoo6.singleton.notifyPikeState(animalRoot.childCount);
    }


    /// <summary>
    /// Clears the spear and replaces Zoo6's scene object with a fresh copy of the scene prefab. If
    /// the scene info carries a PikeAnimal, the spear is refilled through it. combo is reset.
    /// </summary>
    public void ChongLai()
    {
        removeAll();
        Destroy(Zoo6.singleton.sceneGO);
        Zoo6.singleton.sceneGO = Instantiate(Zoo6.singleton.currSceneInfo.scenePrefab) as GameObject;
        Zoo6.singleton.sceneGO.transform.parent = Zoo6.singleton.transform;


        if (Zoo6.singleton.currSceneInfo.GetComponent<PikeAnimal>() != null)
        {
           
            Zoo6.singleton.currSceneInfo.GetComponent<PikeAnimal>().creataAnimal();
        }
        combo = 0;
        
    }

    public void over() {
        Zoo6.singleton.gameover(true);
    }
}
