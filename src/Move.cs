/*
 * Scrolls a row of big-scene panels sideways. Children are named by scene index and placed 8 units
 * apart. OnGUI follows a left-button drag. On release, a swipe of more than 2 world units moves to
 * the next or previous scene, or bounces back at either end. Update then slides the row until the
 * current panel's x reaches temp.x. check snaps that panel into place, destroys the other numbered
 * panels and refreshes the marker and number. isTouch blocks new swipes while a slide runs.
 */
using UnityEngine;

public class Move : MonoBehaviour 
{
	public bool isTouch = true;
	public bool b;
	
	
	public Vector3 temp;
	public string str;
		private Transform m1;
		protected  static Move _singleton = null;
		public static Move singleton {
				get { return _singleton; }
		}
	public float speed;
	public Transform[] tsf;
	public GameObject[] gobj;
	
	public Transform bigSceneXingxing;
		private void Awake ()
		{
				bigSceneXingxing.position = GameObject.Find("bigSceneXingXings").transform.position;
				_singleton = this;
		}

	private bool c;
	private bool d;
		void Start ()
		{
				
				bigSceneXingxing.position =GameObject.Find("bigSceneXingXings").transform.position;
				
				// The resting x every slide aims for.
				temp = tsf [1].position;
			
			m1 = transform.parent.Find ("X12").transform;
		}
		public bool gongneng;
		void Update ()
		{
		// create lets a Create() slide run even while gongneng is off.
		if(gongneng || create){
				if (b) {
					// "right" slides move left until the current panel is at or left of temp.x,
					// then snap through check. Other slides move right until the panel reaches
					// temp.x.
					if (str == "right") {
						
						
						if (transform.Find (SceneManager.singleton.index.ToString ()).transform.position.x > temp.x) {
							transform.Translate (new Vector3 (-speed, 0, 0) * Time.deltaTime);
						} else {
							
							SendMessage("check");
							create = false;
							isTouch = true;
							
						}
					} else if (transform.Find (SceneManager.singleton.index.ToString ()).transform.position.x < temp.x) {
						
						
							transform.Translate (new Vector3 (speed, 0, 0) * Time.deltaTime);
					} else {
							SendMessage("check");
							isTouch = true;
							
					}
				}else if(c)
				{
			
					if(SceneManager.singleton.index == SceneManager.singleton.sceneindex)
					{
					if(transform.Find (SceneManager.singleton.index.ToString ()).transform.position.x < temp.x)
					{
					transform.Translate (new Vector3 (speed, 0, 0) * Time.deltaTime);
					
								}else{
								c = false;
								isTouch = true;
								}
								}else{
								c = false;
								isTouch = true;
								}
				
				}else if(d)
				{
				if (SceneManager.singleton.index == 0) {
					if (transform.Find (SceneManager.singleton.index.ToString ()).transform.position.x > temp.x) {
                        transform.Translate(new Vector3(-speed, 0, 0) * Time.deltaTime);
						isTouch =false;
						} else {
							d = false;
							isTouch = true;
							}
						}else{
							d =false;	
							isTouch = true;
									}
						}
		}
	}
	#region 摄像机视图移动

	float x;
	float x1;
	bool e;
	void OnGUI ()
		{
			if (gongneng) {
				if (Event.current.type == EventType.MouseDown && Event.current.button == 0) {
					x = Camera.main.ScreenToWorldPoint (Input.mousePosition).x;
				}
				if (Event.current.type == EventType.MouseDrag && Event.current.button == 0) {
					x1 = Camera.main.ScreenToWorldPoint (Input.mousePosition).x; 
						// Each drag event moves by the offset from the press point, scaled by
						// deltaTime.
						transform.Translate (new Vector3 (x1 - x, 0, 0) * Time.deltaTime);
						e=true;
				} else if (Event.current.type == EventType.MouseUp && e) {
					if (isTouch) {
						// Needs more than 2 units of travel. Example: press at x=3 and release at
						// 0.5 goes to the next scene, while a release at 1.5 does nothing but
						// still resets x, x1 and e.
						if (x1 < x-2) {
								if (SceneManager.singleton.index == SceneManager.singleton.sceneindex) {
									c = true;
									isTouch = false;
			
								} else {
									
									CreateRight();
									b = true;
									str = "right";
									isTouch = false;
								}
						} else if (x1 > x+2) {
							if (SceneManager.singleton.index == 0) {
                                d = true;
								isTouch = false;
							
							} else {
								CreateLeft ();
								b = true;
								str = "left";
								isTouch = false;
							}
						}
						x = 0;
						x1 = 0;
						e =false;
					}
					
				}else if(isCheck){
					isCheck =false;
					check();
				}
			}
				
		}
		#endregion
	public void Init(){
	b = false;
	}
	bool isCheck;
		#region  生成新场景



		private void check ()
		{
			b = false;
			transform.Find (SceneManager.singleton.index.ToString ()).transform.position = new Vector3 (temp.x, transform.Find (SceneManager.singleton.index.ToString ()).transform.position.y, transform.Find (SceneManager.singleton.index.ToString ()).transform.position.z); 
			// Only children "1" to "7" can be removed, and "0" is always kept. The marker m1 moves
			// to X{index}.
			for (int i = 0; i < 8; i++) {
				if (i == SceneManager.singleton.index) {
						m1.position = new Vector3 (transform.parent.Find ("X" + i).transform.position.x, transform.parent.Find ("X" + i).transform.position.y, m1.position.z);
				} else if (i > 0) {
				if (transform.Find (i.ToString ()) != null){
					
					Destroy (transform.Find (i.ToString ()).gameObject);
					}
				}
				
				
			}
			transform.parent.Find("guankaming").GetComponent<numTexture>().NumInt = SceneManager.singleton.index;
			transform.parent.Find("guankaming").GetComponent<numTexture>().SetNumber();
		}
		bool create;
		/// <summary>
		/// Builds the next panel 8 units right of the current one and names it by its index.
		/// </summary>
		void CreateRight ()
		{
			SceneManager.singleton.index++;
			GameObject go = Instantiate (gobj [SceneManager.singleton.index], new Vector3 (transform.Find ((SceneManager.singleton.index - 1).ToString ()).position.x + 8, tsf [2].position.y, tsf [2].position.z), Quaternion.identity)as GameObject;
			go.name = SceneManager.singleton.index.ToString ();
			go.transform.parent = transform;
			go.transform.localScale = new Vector3 (0.008f, 0.008f, 0.008f);
			SceneManager.singleton.updateStar ();
				MonkeySceneManager.G_MonkeySceneManager.SetbigSceeneObj(SceneManager.singleton.index,go);
		}

		void CreateLeft ()
		{
			// At scene 0 nothing is built.
			SceneManager.singleton.index--;
			if (SceneManager.singleton.index == 0) {
				return;
			}
			GameObject go = Instantiate (gobj [SceneManager.singleton.index], new Vector3 (transform.Find ((SceneManager.singleton.index + 1).ToString ()).position.x - 8, tsf [0].position.y, tsf [0].position.z), Quaternion.identity)as GameObject;
			go.transform.parent = transform;
			go.transform.localScale = new Vector3 (0.008f, 0.008f, 0.008f);
			SceneManager.singleton.updateStar ();
				MonkeySceneManager.G_MonkeySceneManager.SetbigSceeneObj(SceneManager.singleton.index,go);
		}

	#endregion
	/// <summary>
	/// 创新新场景
	/// </summary>
	public void Create(){
		CreateRight();
		b = true;
		str = "right";
		create = true;
		MonkeySceneManager.G_MonkeySceneManager.ShowNormalSceneObj();
	}
	public void Show(){
		// Places gobj[index] at tsf[1], then snaps through check.
		gobj[SceneManager.singleton.index].transform.position = tsf[1].position;
		check();
	}
}
