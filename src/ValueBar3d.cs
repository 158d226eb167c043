/*
 * Shows a value as a bar by scaling localScale.x against the scale captured in Awake. Both value
 * and percent store _value and rescale the bar.
 */
using UnityEngine;

public class ValueBar3d: MonoBehaviour {
   public Vector3 originalScale;
   public float _value = 0;
   public float maxValue = 100;
   
   void Awake(){
      originalScale = transform.localScale;  
   }
	
   public float value{
      get{ 
         return _value;    
      }
      set{
         _value = value;
         // With maxValue 100, a value of 25 gives percent 0.25, so x becomes a quarter of
         // originalScale.x.
         float percent = _value / maxValue;
         Vector3 scale = originalScale;
         scale.x = originalScale.x * percent;
         transform.localScale = scale;
      }
   }
   
   public float percent{
		get{
			return _value / maxValue;	
		}
		set{
			if(value > 1){
				throw new System.Exception();
			}
			_value = value * maxValue;
			Vector3 scale = originalScale;
			scale.x = originalScale.x * value;
			transform.localScale = scale;
		}
   }
}
