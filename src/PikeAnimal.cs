/*
 * Fills the spear with count copies of obj, stacking each as a speared animal would be and tagging
 * it jiaoxue. Start must run before creataAnimal, since it looks up the pike and animalRoot
 * objects by name.
 */
using UnityEngine;

public class PikeAnimal : MonoBehaviour {

    public int count;
    public GameObject obj;
    Transform animalRoot;
    Pike p;
	// Use this for initialization
	void Start () {
        p = GameObject.Find("pike").GetComponent<Pike>();
        animalRoot = GameObject.Find("animalRoot").transform;
	}
	
	

    public void creataAnimal()
    {
        for (int i = 0; i < count; i++)
        {
            GameObject g = (GameObject)Instantiate(obj);
            // Each copy shows its chuanzhong texture from the start.
            g.transform.FindChild("mainRigidBody").renderer.material.mainTexture = g.GetComponent<Animal>().chuanzhong;
            g.transform.parent = animalRoot;
            g.transform.localPosition = new Vector3(0,0,-0.1f);
            g.transform.localRotation = Quaternion.identity;
            g.tag = "jiaoxue";
            // Each copy is placed at the origin and then lifted with the rest, so the last one
            // created ends lowest.
            p.updateAnimalPos();
            p.updateState();
        }
    }
}
