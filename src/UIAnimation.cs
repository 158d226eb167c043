using UnityEngine;

/// <summary>
/// A base class , put it to any DefaultUIPrefab which has the same behavior.
/// </summary>
public class UIAnimation : MonoBehaviour{
   /// <summary>
   /// Toggles only this renderer and the direct children's renderers, so every direct child needs a
   /// renderer. state is not read.
   /// </summary>
   public virtual void fadein(FaceState state){
		renderer.enabled = true;
		foreach(Transform t in transform){
			t.renderer.enabled = true;
		}
   }

   public virtual void fadeout(FaceState state){
		renderer.enabled = false;
		foreach(Transform t in transform){
			t.renderer.enabled = false;
		}	   
   }
   
   public virtual void move(Vector3 pos){
		transform.localPosition = pos;	 
   }
}
