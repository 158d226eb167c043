/*
 * Creates the single shared Tweener in Awake, throwing if one already exists, and advances it
 * every frame by Time.deltaTime.
 */
using UnityEngine;

public class TweenerBehaviour : MonoBehaviour
{
	private static Tweener _singleton;
	
	private void Awake()
	{
		if(_singleton != null)
		{
			throw new System.Exception();
		}
		_singleton = new Tweener();
	}
	
	public static Tweener singleton
	{
		get{ return _singleton; }
	}
	
	private void Update()
	{
		_singleton.update(Time.deltaTime);
	}
}
