/*
 * Plays a tween forward and then back within one duration by remapping time. Up to halfTime the
 * time is doubled; after that it becomes (length minus t) times 2, so with a length of 2, t = 1.5
 * maps to 1. When the tween finishes, every property is set back to its start value.
 */
using UnityEngine;

 // 動畫後回復為開始值 (step 1: start=>end   step 2: end=>start)
public class TweenReversion : Tween
{
	private float halfTime = 0;
	
	public TweenReversion(object element, float time, float delay, Equations.Function transition) : base(element, time, delay, transition)
	{
		halfTime = time * 0.5f;					
	}
	public TweenReversion(object element, Info info) : base(element, info)
	{
		halfTime = info.time * 0.5f;					
	}
	public TweenReversion(Info1 info) : base(info)
	{
		halfTime = info.time * 0.5f;					
	}
	
	protected override float timeTransform(float curr_time_)
	{
		if(curr_time_ <= halfTime)	
		{
			return curr_time_ * 2;
		}
			
		return (_timeLength - curr_time_) * 2;
	}
	
	public override bool finished()
	{
		foreach(IPropertyData prop_data in _propertyList)
			prop_data.setStartValueToElement();
		
		return true;
	}
}
