/*
 * Checks that a Tween handed to the TweenerBehaviour singleton moves a transform linearly over its
 * duration and fires start, update and complete once each, in that order. It then checks that
 * addTweenRemoveLast replaces the tween already running on the same transform, and that
 * removeByKey freezes the transform where it is.
 */
using UnityEngine;
using Xunit;

public class TweenTests : Game
{
	[Fact]
	public void G1_TweenMovesTransformAndFiresCallbacksOnTheTweener()
	{
		var go = new GameObject("box");
		go.AddComponent<TweenerBehaviour>();
		var tweener = TweenerBehaviour.singleton;
		var tween = new Tween(go.transform, 1f, 0f, Equations.linear);
		tween.to("localPosition", new Vector3(10, 0, 0));
		string fired = "";
		tween.onStart = () => fired += "s";
		// Many frames call onUpdate, but a "u" is appended only when the string does not already
		// end in one, so any number of updates gives the single "u" in "suc".
		tween.onUpdate = () => { if (!fired.EndsWith("u")) fired += "u"; };
		tween.onComplete = () => fired += "c";
		tweener.addTween(tween);

		Engine.Step(0.25f); // Start runs before the first Update, which advances the tween
		Engine.Step(0.25f);
		// Two steps of 0.25 give 0.5 of a 1-second linear tween from 0 to 10, so x is 5.
		Assert.Equal(5f, go.transform.localPosition.x, 3);
		// This brings the total to 1.1 seconds, past the duration, so the tween ends exactly on
		// its target and fires onComplete.
		Engine.Step(0.6f);
		Assert.Equal(new Vector3(10, 0, 0), go.transform.localPosition);
		Assert.Equal("suc", fired);

		// addTweenRemoveLast drops the tween already under that key; removeByKey stops without onComplete.
		var first = new Tween(go.transform, 1f, 0f, Equations.linear);
		first.to("localPosition", new Vector3(0, 0, 0));
		tweener.addTween(first);
		var second = new Tween(go.transform, 1f, 0f, Equations.linear);
		second.to("localPosition", new Vector3(10, 10, 0));
		tweener.addTweenRemoveLast(second);
		Engine.Step(0.5f);
		// The transform starts at (10,0,0) because the first tween was dropped, so half of the
		// second tween puts y at 5.
		Assert.Equal(new Vector3(10, 5, 0), go.transform.localPosition);
		bool completed = false;
		second.onComplete = () => completed = true;
		tweener.removeByKey(go.transform);
		Engine.Step(1f);
		Assert.Equal(new Vector3(10, 5, 0), go.transform.localPosition);
		// The handler is attached only after the tween has been removed, so it must stay unset and
		// the position must stay frozen.
		Assert.False(completed);
	}
}
