using UnityEngine;

 //循環動畫
/*
Suppose A and B are duplicate property, A called min-property, B called max-property
forward: min-property => max-property   B have a higher priority when animation play finished
backward: max-property => min-property  A have a higher priority when animation play finished

e.g.:
  __[play]__            ___[play]___
1, A       B    ==>     A           B
  --[play]-->           <--[play]---
2, B       A    ==>     B           A
  <--[play]--           --[play]-->
*/
public class TweenLoop : Tween
{
	public bool reversion; //是否為回復動畫
	private bool isReversion; //在回復動作時
	public int loopCount = -1;
	
	public TweenLoop(object element, float time, float delay, bool reversion_, Equations.Function transition) : base(element, time, delay, transition)
	{
		reversion = reversion_;
	}
	public TweenLoop(object element, Info info) : base(element, info)
	{
		reversion = info.reversion;
	}
	public TweenLoop(Info1 info) : base(info)
	{
		reversion = info.reversion;
	}
	
	/// <summary>
	/// When reversion is on, every other pass runs time backwards. For example, with _timeLength 2
	/// and curr_time_ 0.5 on a reversed pass, this returns 1.5.
	/// </summary>
	protected override float timeTransform(float curr_time_)
	{
		float ret = 0;
		if(reversion && isReversion)
		{
			ret = _timeLength - curr_time_;
		}
		else
		{
			ret = curr_time_;
		}
			
		return ret;
	}
	
	public override bool finished()
	{
		// A finished pass resets the clock to zero. With reversion on, it also flips the direction
		// for the next pass.
		if(_currentTime >= _timeLength)
		{
			_currentTime = 0;
			if(reversion)
				isReversion = !isReversion;
		}

		// A loopCount of -1 loops forever, so this never returns true.
		if(loopCount == -1)
			return false;
		else 
		{
			// loopCount drops by one on each call. At zero or below, the element is snapped to the
			// end values after a forward pass or to the start values after a backward pass.
			if(--loopCount <= 0)
			{
				if(isReversion || !reversion)
				{
					foreach(IPropertyData prop_data in _propertyList)
						prop_data.setDestValueToElement();
				}
				else
				{
					foreach(IPropertyData prop_data in _propertyList)
						prop_data.setStartValueToElement();
				}
					
				return true;
			}
			
			return false;
		}
	}
	
	public TweenLoop LoopCount(int c){loopCount = c; return this;}
	
	[System.Serializable]
	new public class Info : Tween.Info
	{
		public bool reversion = false; //是否為回復動畫
		public Info() : base(){}
	}
	
	[System.Serializable]
	new public class Info1 : Tween.Info1
	{
		public bool reversion = false; //是否為回復動畫
		public Info1() : base(){}
	}
}
