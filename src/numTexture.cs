/*
 * Displays an integer with one object per digit, each shifting its material's texture offset along
 * a horizontal strip of NumXSize cells. Start sets the scale so that only one cell shows.
 */
using UnityEngine;

public class numTexture : MonoBehaviour {

	private enum NumSize {
		s_16 = 0,
		s_32 = 1,
		s_64 = 2,
		s_128 = 3,
		s_256 = 4,
	}
	public GameObject[] NumObjArray;   // 显示10进制数的各个对象，最少要为1个
	public int NumInt = 0;

    public int NumXSize = 8;           // 图片一行的总共数量



	//根据数值调整显示的UV坐标
	public void SetNumber() {
		int TempNumInt = 0;     // 数值的临时整数副本
		
		float TempUVoffset;     // 数值的临时图片 UV 的偏移值
		float newNumUVy = 0;
		
		int i = 0;
		
		TempNumInt = NumInt;
		
		// Fills digits from the last object backwards. For example, with 4 objects, NumXSize 16
		// and value 57, objects 3 and 2 get 7/16 and 5/16, and objects 1 and 0 get cell 10
		// (10/16). Zero still shows one digit, and digits beyond the array are dropped.
		i = NumObjArray.Length - 1;
		for (; i >= 0; i--) {
			if(TempNumInt == 0 && i != NumObjArray.Length - 1)
				break;
			
			TempUVoffset = TempNumInt % 10;	

            newNumUVy = TempUVoffset / NumXSize;

            NumObjArray[i].renderer.material.SetTextureOffset("_MainTex", new Vector2(newNumUVy, 0));
			
			TempNumInt = TempNumInt /10;
		}

		for (; i >= 0; i--) {
            newNumUVy = 10f/NumXSize;
			NumObjArray[i].renderer.material.SetTextureOffset("_MainTex", new Vector2(newNumUVy, 0));
		}
		
	}


	// 程序初始运行后自动调用
	void Start () {

		
		foreach(GameObject NumObj in NumObjArray) {
			NumObj.renderer.material.SetTextureScale("_MainTex", new Vector2(1f/NumXSize, 1));
		}

		SetNumber();
	}
}
