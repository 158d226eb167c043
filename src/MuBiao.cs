/*
 * Shows the goal panels one at a time, each mouse-down moving to the next. After the last one the
 * game resumes and this component turns itself off. Init must run first, because it builds the
 * panel list and sets binfo, which gengxin and Show rely on.
 */
using UnityEngine;

public class MuBiao : MonoBehaviour {
 private	Transform[] item;
	SceneInfo info;
	private GameObject clone;
	int index;
	BigSceneInfo binfo;
	void Start () {
	
	}
	bool isShowing;
	public void Init(){
		info = GetComponent<SceneInfo>();
		// binfo is read only when the scene belongs to a big level and guankaid is 0.
		if(info.lishudaguan>0&&info.info2.guankaid==0){
			binfo = transform.parent.GetComponent<BigSceneInfo>();
		}
		
		if(info.lishudaguan>0 && info.info2.guankaid==0 &&!binfo.jiesuoxindongwu){
		// A third panel, wannengshuiguo, is added when lishudaguan is 4 and wanneng is not yet
		// saved; savewanneng runs straight away so it is shown only once.
		if(info.lishudaguan==4 && !SceneManager.singleton.wanneng){
		item = new Transform[3];
			item[2] = GameObject.Find("wannengshuiguo").transform;
			SceneManager.singleton.savewanneng();
		}else{
		
		item = new Transform[2];}
		item[0] = GameObject.Find("jiesuoxinshuiguo").transform;
		// A hidden copy of the unlocked animal is placed at jiesuoxinshuiguo/pos.
		clone = Instantiate(binfo.xindongwu,GameObject.Find("jiesuoxinshuiguo/pos").transform.position,Quaternion.identity)as GameObject;
		clone.transform.parent = item[0];
		GO.visible(clone.transform,false);
		item[1] = GameObject.Find("benjumubiao").transform;
		item[1].transform.Find("mubiao").GetComponent<numTexture>().NumInt = info.passLevel;
		item[1].transform.Find("mubiao").GetComponent<numTexture>().SetNumber();
		}else{
		item = new Transform[1];
		item[0] = GameObject.Find("benjumubiao").transform;
		
		}
		
	
	}
	public void gengxin(){
	int i = 0;
	if(info.lishudaguan>0 && info.info2.guankaid==0 && !binfo.jiesuoxindongwu){
		// With the unlock panels present, the target number lives on item 1, not item 0.
		i = 1;
		binfo.save();
		}
	item[i].transform.Find("mubiao").GetComponent<numTexture>().NumInt = info.passLevel;
		item[i].transform.Find("mubiao").GetComponent<numTexture>().SetNumber();
	}
	public void Show(bool b){
		
	
		GO.visible(GameObject.Find("xinshouyindao/fangkuang"),b);
		
		for(int i = 0; i < item.Length;i++)
		{
			
			if(i == index){
				// Shows only the panel at index and hides the rest.
				GO.visible(item[i],b);
			}else{
				GO.visible(item[i],false);
			}
		}
		
		
		if(b){
		
		isShowing=true;
		}else{
			// Closing removes the clone and disables this component so OnGUI stops.
			Destroy(clone);
			GetComponent<MuBiao>().enabled=false;
		}
		
	}
	void OnGUI(){
	if(Event.current.type == EventType.MouseDown && isShowing){
	UIManager.singleton.playClickSound();
	  // Steps through the panels. After the last one, index resets to 0, the panels close and the
	  // game resumes.
	  if(index < item.Length -1){
	  index ++;
	  Show(true);
	  }else{
	  index = 0;
	  Show(false);
	  App.singleton.resume();
	  }
	}
	}
	
	
}
