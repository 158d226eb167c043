/*
 * Runs a click-through tutorial: once the scene's guanka is set during play, it pauses the game
 * and shows the tutorial items one at a time over a background. Each mouse press in OnGUI advances
 * index and calls Show; a press on the last item hides everything, disables this component and
 * resumes the game.
 */
using UnityEngine;

public class xinshouyindao2 : MonoBehaviour
{
		private SceneInfo sinfo;
		public Transform[] ItemTrans;
		public Transform ItemTransbase;
	    public GameObject ItemBackGround;
		private int index;
		private bool isShowing;
		public GameObject baiquan;
		private Vector3 ANiu_ChuanPos;
		private GameObject obj;
		 
		private void Awake ()
		{
				if (GetComponent<SceneInfo>() != null) {
						sinfo = GetComponent<SceneInfo>();
				}
		}
	 
		private void Start ()
		{
		     
		    ANiu_ChuanPos=MonkeySceneManager.G_MonkeySceneManager.m_AnNiu_Chuan.position;
			GO.visible (ItemTransbase, false);
		}

		private void Update ()
		{
				if (!App.singleton.isPlaying) {
						return;
				}
				if (sinfo.guanka != string.Empty && isShowing==false) {
						if (!App.singleton.isPause && !App.singleton.isDoNothing) {
								App.singleton.pause ();
						}
						Show (true);
				}
			 
		}
		void Show(bool visible)
		{
			// Step 1 also places the baiquan marker 0.2 right of and 1 nearer in z than the button
			// cached in Start; every other step destroys whatever marker obj holds.
			if(index==1&&baiquan!=null)
		   	{
			  obj=Instantiate(baiquan,new Vector3(ANiu_ChuanPos.x+0.2f,ANiu_ChuanPos.y,ANiu_ChuanPos.z-1),Quaternion.identity)as GameObject;
			}
			else
			{
			  Destroy(obj);
			}
			GO.visible (ItemBackGround, visible);
		for (int i=0; i< ItemTrans.Length; i++) {
			if (index == i) {
			     
				GO.visible (ItemTrans[i], visible);
				// On the last item of the object named 0-1, shanshuo2 is enabled and the
				// background hidden, overriding the earlier visible call.
				if(i==ItemTrans.Length-1&&name=="0-1"){
									ItemTrans[i].GetComponent<shanshuo2>().enabled=true;
									GO.visible(ItemBackGround,false);
								}
			} else {
				GO.visible (ItemTrans[i], false);
			}
		}
		if (visible) {
			isShowing=true;
		}
		else
		{GetComponent<xinshouyindao2>().enabled=false;
		}

	}
		private void OnGUI ()
		{
		   
		    if (Event.current.type == EventType.MouseDown && isShowing) {
						UIManager.singleton.playClickSound ();
						if (index < ItemTrans.Length-1) {
								index ++;
								Show(true);
						} else {
								index = 0;
								if(name=="0-1"){
									GetComponent<TiShi>().daojishi=true;
								}
								Show(false);
								isShowing =false;
						if(!App.singleton.isPlaying&&!App.singleton.isDoNothing){
								App.singleton.resume();
						}

			}
		}
		 
		}
}
