/*
 * Counts hits that follow each other within hitTime, and shows "N Hits" once N reaches hitNumF.
 * When the window lapses during play, it hides the text, computes a combo score and sends it to
 * onHandleObjct or up the hierarchy. hitOnes restarts the window, and Update counts it down only
 * while App is playing.
 */
using UnityEngine;
using System;

[RequireComponent(typeof(AnimationText3d))]
public class HitsNum : MonoBehaviour
{
	#region fields
	public AnimationText3d animText;					//文本框
    public AnimationText3d hitScoreTextPrefab;
	public float hitTime = 0.5f;						//打烂次数间隔时间
	public int hitScore = 100;							//击打分数
	public int hitNumF = 2;								//打到第几个显示
	public float pow = 1.25f;							//打烂的分数与打烂的个数的比是 pow 次方的关系
	public string onHandleFunction = "addScore";		//调用的函数

	/// <summary>
	/// When set, it receives the score through SendMessage; otherwise SendMessageUpwards starts
	/// from this object.
	/// </summary>
	public MonoBehaviour onHandleObjct;

	//属性
	private int _hitNum;								//连续打烂个数
	private float curHitTime;							//当currHitIime<=0 如果有打烂个数>=hitNumF 则显示的是最后一个
	#endregion

	#region MonoBehaviour functions
	void Awake()
	{
		if (animText == null)
		{
			animText = GetComponent<AnimationText3d>();
		}
		if (animText == null)
		{
			throw new Exception();
		}
        if (hitScoreTextPrefab != null)
        {
            // Makes new floating score texts appear under this object's parent.
            hitScoreTextPrefab.rootByNewText = transform.parent;
        }


		visible = false;
	}
	#endregion 

	#region get and set

	public TextMesh textMesh
	{
		get {return animText.textMesh;}
	}
	public string text
	{
		set { animText.text = value; }
		get { return animText.text; }
	}
	public bool visible
	{
		set
		{
			
			animText.visible = value;
		}
	}


	#endregion

	#region functions
	//连击打烂水果
	public void hitOnes()
	{
		// Every hit restarts the window. From the hitNumF-th hit on, the text updates and grows
		// from flat to full height.
		_hitNum++;
		curHitTime = hitTime;

		if (_hitNum >= hitNumF)
		{
			visible = true;
			text = _hitNum + " Hits ";
			
			Tween t = new Tween(animText.transform,0.25f,0f,Equations.outBack);
			t.fromTo("localScale", new Vector3(1f, 0f, 1f), Vector3.one);
			App.tweener.addTweenRemoveLast(t);
			//展示出来
		}
	}


	void Update()
	{
		if (!App.singleton.isPlaying)
		{
			return;
		}
		if( curHitTime > 0f )
		{
			curHitTime -= Time.deltaTime;
			if (curHitTime <= 0f)
			{
				if (_hitNum >= hitNumF)
				{
					Tween t = new Tween(animText.transform, 0.5f, 0f, Equations.inCubic);
					t.to("localScale", new Vector3(1f, 0f, 1f));
					t.onComplete = delegate
					{
						animText.transform.localScale = Vector3.one;
						visible = false;
					};

					App.tweener.addTweenRemoveLast(t);

                    // Example: hitScore 100, 4 hits, hitNumF 2, pow 1.25 gives 100 * 2^1.25 ≈
                    // 237.8. The floating text shows 237, and the message carries 237.8.
                    float s = hitScore * Mathf.Pow((float)_hitNum / hitNumF, pow);
                    if (hitScoreTextPrefab != null)
                    {
                        hitScoreTextPrefab.newText((int)s, transform.position + Camera.main.transform.forward * 5);
                    }


                    if (onHandleObjct)
					{
						
						onHandleObjct.SendMessage(onHandleFunction, s,SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						SendMessageUpwards(onHandleFunction, s, SendMessageOptions.DontRequireReceiver);
					}
				}
				// Reset even below hitNumF, so a lone hit lapses without a score.
				_hitNum = 0;
			}

		}
	}
	#endregion

}
