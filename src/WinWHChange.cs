/*
 * Moves and scales this object to a layout chosen by screen aspect ratio. onWinWHChange, or
 * onWinWHChange1 with a two-element array, picks a pos/scale pair, and tween animates to it over
 * half a second. Zero vectors mean unset and are skipped. When the animation completes, the
 * earlier position and scale are sent by SendMessage.
 */
using UnityEngine;

public class WinWHChange : MonoBehaviour{
	/// <summary>
	/// The position for 3:2.
	/// </summary>
	public Vector3 pos32 = Vector3.zero;
	/// <summary>
	/// The scale for 3:2.
	/// </summary>
	public Vector3 scale32 = Vector3.zero;
	
	public Vector3 pos23 = Vector3.zero;
	public Vector3 scale23 = Vector3.zero;
	
	public Vector3 pos43 = Vector3.zero;
	public Vector3 scale43 = Vector3.zero;
	
	public Vector3 pos34 = Vector3.zero;
	public Vector3 scale34 = Vector3.zero;
	
	public Vector3 pos7201280 = Vector3.zero;
	public Vector3 scale7201280 = Vector3.zero;
	
	public Vector3 pos35 = Vector3.zero;
	public Vector3 scale35 = Vector3.zero;
	
	void onWinWHChange(float pixelWidth, float pixelHeight){
		float v = pixelWidth / pixelHeight;
		//3:2
		if(v == 3f / 2f){
			tween(pos32, scale32);	
		}
		else if(v == 2f / 3f){
			tween(pos23, scale23);	
		}
		else if(v == 4f / 3f){
			tween(pos43, scale43);				
		}
		else if(v == 3f/ 5){
			tween(pos35, scale35);
		}
		//ipad 3 2048*1536
		else if(v == 3f / 4){
			tween(pos34, scale34);						
		}
		else{
			tween(pos7201280, scale7201280);
		}
	}
	
	void onWinWHChange1(object[] vs){
		// Unboxing casts require boxed floats; a boxed int would throw InvalidCastException.
		float pixelWidth = (float)vs[0];
		float pixelHeight = (float)vs[1];
		onWinWHChange(pixelWidth, pixelHeight);
	}
	
	/// <summary>
	/// Exclusive 10% band around r: for r = 1.5, l must lie strictly between 1.35 and 1.65.
	/// </summary>
	bool compareTo(float l, float r){
		//l == r
		return l > r * 0.9f && l < r * 1.1f;
	}
	
	/// <param name='pos'>
	/// The relative  position
	/// </param>
	/// <param name='scale'>
	/// The relative scale.
	/// </param>
	void tween(Vector3 pos, Vector3 scale){
		
		// Both zero means no layout was given for this ratio, so nothing moves.
		if(pos == Vector3.zero && scale == Vector3.zero){
			return;	
		}
		
		Tween t = new Tween(transform, 0.5f, 0, Equations.inOutCubic);
		if(pos != Vector3.zero){
			t.to("localPosition",  pos);
		}
		if(scale != Vector3.zero){
			t.to("localScale", scale);
		}
		UIManager.tweener.addTweenRemoveLast(t);
		
		// Read when tween is called and carried by the onPositionChange and onScaleChange messages
		// once the animation completes.
		Vector3 lastPos = transform.localPosition;
		Vector3 lastScale = transform.localScale;
		
		t.onComplete = () => {
			if(pos != Vector3.zero){
				SendMessage("onPositionChange", lastPos, SendMessageOptions.DontRequireReceiver);
			}
			if(scale != Vector3.zero){
				SendMessage("onScaleChange", lastScale, SendMessageOptions.DontRequireReceiver);
			}
		};
	}
}
