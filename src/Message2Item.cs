/*
 * Passes a touch-up to ancestors as ItemTouchUp, with TouchInput.ray.
 */
using UnityEngine;

public class Message2Item : MonoBehaviour
{
	private void onTouchUp (Touch touch)
	{
		SendMessageUpwards("ItemTouchUp",TouchInput.ray);
	}
}
