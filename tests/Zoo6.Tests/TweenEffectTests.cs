/*
 * Exercises the tween library and the small visual-effect components frame by frame with
 * Engine.Step. Tweens are built by Linear and added to a tweener (App.tweener, UIManager.tweener
 * or TweenerBehaviour.singleton), which advances them each step; after 0.5 s a 0-to-10 tween reads
 * 5. Near compares to three decimal places because eased and slerped values are floats. The effect
 * tests then check texture offsets, blinking, counting text and hit chains at chosen times.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TweenEffectTests : CheckedGame
{
	static void Near(float expected, float actual) { Assert.Equal(expected, actual, 3); }
	static readonly Color Red = new Color(1, 0, 0), Blue = new Color(0, 0, 1);
	/// <summary>
	/// Every tween built here moves linearly over 1 s, so after t seconds a value is a fraction t
	/// of the way along.
	/// </summary>
	static Tween Linear(object element) { return new Tween(element, 1f, 0f, Equations.linear); }

	[Fact]
	public void G2_AppTweenerFreezesOnPauseAndUIManagerTweenerRunsOnRealTime()
	{
		var app = W.App();
		W.Ui();
		Transform game = new GameObject("game").transform, ui = new GameObject("ui").transform;
		// The same move goes on both tweeners so their clocks can be compared.
		App.tweener.addTween(Linear(game).to("localPosition", new Vector3(10, 0, 0)));
		UIManager.tweener.addTween(Linear(ui).to("localPosition", new Vector3(10, 0, 0)));

		Engine.Step(0.25f);
		Near(2.5f, game.localPosition.x);
		Near(2.5f, ui.localPosition.x);
		// Pausing stops App.tweener but not UIManager.tweener. After 0.25 + 0.5 = 0.75 s the ui
		// transform reads 7.5 while game stays at 2.5.
		app.pause();
		Engine.Step(0.5f);
		Assert.True(AudioListener.pause);
		Near(2.5f, game.localPosition.x);
		Near(7.5f, ui.localPosition.x);
		app.resume();
		Time.timeScale = 0.5f; // game time runs at half speed, the UI clock does not
		Engine.Step(0.5f);
		Assert.False(AudioListener.pause);
		// game: 2.5 + 0.5 × 0.5 × 10 = 5. ui: 0.75 + 0.5 passes the end, so it reads 10.
		Near(5f, game.localPosition.x);
		Near(10f, ui.localPosition.x);
	}

	[Fact]
	public void G3_PropertyDataOfEachKindSetAndFilterDataAddTheEasedValue()
	{
		new GameObject("tweener").AddComponent<TweenerBehaviour>();
		var box = new GameObject("box");
		var mat = box.AddComponent<MeshRenderer>().material;
		var p = new Props();
		// One fromTo or add per value type; the names are fields of Props.
		var t = Linear(p).fromTo("f", 0f, 10f).fromTo("d", 0.0, 10.0).fromTo("v2", Vector2.zero, new Vector2(10, 20))
			.fromTo("v3", Vector3.zero, new Vector3(10, 20, 30)).fromTo("v4", Vector4.zero, new Vector4(10, 0, 0, 20))
			.fromTo("q", Quaternion.identity, Quaternion.Euler(0, 90, 0)).fromTo("c", Color.black, Color.white)
			.fromTo("r", new Rect(0, 0, 10, 10), new Rect(10, 0, 20, 10))
			.add(new Vector3SlerpPropertyData(p, "v3s", null, Vector3.right, Vector3.up))
			.add(new QuaternionSlerpPropertyData(p, "qs", null, Quaternion.identity, Quaternion.Euler(0, 90, 0)))
			.add(new MaterialColorPropertyData(mat, "_TintColor", null, Color.black, Color.white))
			.add(new MaterialColorFloatPropertyData(mat, "_Color", "a", null, 0f, 1f))
			.add(new TransformFloatPropertyData(box.transform, "localPositionX", null, 0f, 10f));
		// Each step a filter adds the eased value (3 at half way from 2 to 4) to the current one: 2 where
		// the property data wrote its start, 0.1 or 1 set here for the material and transform adapters.
		var acc = new Props();
		var filtered = new GameObject("filtered");
		var fmat = filtered.AddComponent<MeshRenderer>().material;
		fmat.SetColor("_TintColor", new Color(0.1f, 0, 0, 0));
		fmat.SetColor("_Color", new Color(0, 0, 0, 0.1f));
		filtered.transform.localPosition = Vector3.one;
		var ft = Linear(acc)
			.add(new FloatPropertyFilterData(acc, "f", null, 2f, 4f))
			.add(new DoublePropertyFilterData(acc, "d", null, 2f, 4f))
			.add(new Vector2PropertyFilterData(acc, "v2", null, new Vector2(2, 2), new Vector2(4, 4)))
			.add(new Vector3PropertyFilterData(acc, "v3", null, new Vector3(2, 2, 2), new Vector3(4, 4, 4)))
			.add(new Vector3SlerpPropertyFilterData(acc, "v3s", null, new Vector3(2, 0, 0), new Vector3(4, 0, 0)))
			.add(new Vector4PropertyFilterData(acc, "v4", null, new Vector4(2, 2, 2, 2), new Vector4(4, 4, 4, 4)))
			.add(new QuaternionPropertyFilterData(acc, "q", null, Quaternion.identity, Quaternion.Euler(0, 90, 0)))
			.add(new QuaternionSlerpPropertyFilterData(acc, "qs", null, Quaternion.identity, Quaternion.Euler(0, 90, 0)))
			.add(new ColorPropertyFilterData(acc, "c", null, new Color(0.2f, 0, 0, 0), new Color(0.4f, 0, 0, 0)))
			.add(new RectPropertyFilterData(acc, "r", null, new Rect(2, 2, 2, 2), new Rect(4, 4, 4, 4)))
			.add(new MaterialColorPropertyFilterData(fmat, "_TintColor", null, new Color(0.2f, 0, 0, 0), new Color(0.4f, 0, 0, 0)))
			.add(new MaterialColorFloatPropertyFilterData(fmat, "_Color", "a", null, 0.2f, 0.4f))
			.add(new TransformFloatPropertyFilterData(filtered.transform, "localPositionX", null, 2f, 4f));
		TweenerBehaviour.singleton.addTween(t);
		TweenerBehaviour.singleton.addTween(ft);

		Engine.Step(0.5f);
		// At 0.5 s each set value is half way, so v3.z going 0 → 30 reads 15. v3s slerps from
		// right to up, so its y is sin 45° ≈ 0.7071.
		Near(5f, p.f); Near(5f, (float)p.d); Near(10f, p.v2.y); Near(15f, p.v3.z); Near(10f, p.v4.w);
		Near(45f, p.q.eulerAngles.y); Near(45f, p.qs.eulerAngles.y); Near(0.5f, p.c.g); Near(0.7071f, p.v3s.y);
		Assert.Equal(new Rect(5, 0, 15, 10), p.r);
		Near(0.5f, mat.GetColor("_TintColor").r); Near(0.5f, mat.GetColor("_Color").a); Near(5f, box.transform.localPosition.x);
		Near(5f, acc.f); Near(5f, (float)acc.d); Near(5f, acc.v2.x); Near(5f, acc.v3.z); Near(5f, acc.v3s.x); Near(5f, acc.v4.w);
		Near(45f, acc.q.eulerAngles.y); Near(45f, acc.qs.eulerAngles.y); Near(0.5f, acc.c.r);
		Assert.Equal(new Rect(5, 5, 5, 5), acc.r);
		// For the adapters the base is the value set above: 0.1 + 0.3 = 0.4 for both colours and 1
		// + 3 = 4 for x.
		Near(0.4f, fmat.GetColor("_TintColor").r); Near(0.4f, fmat.GetColor("_Color").a); Near(4f, filtered.transform.localPosition.x);

		// Past the end, set data sit on their destinations and the filtered values read 4.
		Engine.Step(0.6f);
		Near(10f, p.f); Near(90f, p.q.eulerAngles.y); Assert.Equal(new Rect(10, 0, 20, 10), p.r); Near(1f, mat.GetColor("_Color").a);
		Near(4f, acc.f); Assert.Equal(new Rect(4, 4, 4, 4), acc.r); Near(4f, filtered.transform.localPosition.x);

		p.q = p.qs = Quaternion.Euler(0, 0, 30); // by turns on from the live rotation
		// by adds 60° about z to the current 30°, ending at 90° for both the lerped and the
		// slerped quaternion.
		TweenerBehaviour.singleton.addTween(Linear(p).by("q", Quaternion.Euler(0, 0, 60)).add(new QuaternionSlerpPropertyData(p, "qs", null).By(Quaternion.Euler(0, 0, 60))));
		Engine.Step(1.1f);
		Near(90f, p.q.eulerAngles.z); Near(90f, p.qs.eulerAngles.z);

		var vs = new Vector3SlerpPropertyData(p, "v3s", null); // the fluent setters hand back the slerp data itself
		var qs = new QuaternionSlerpPropertyData(p, "qs", null);
		Assert.Same(vs, vs.To(Vector3.up).Start(Vector3.right));
		Assert.Same(qs, qs.From(Quaternion.identity).Dest(Quaternion.Euler(0, 90, 0)));
	}

	[Fact]
	public void G3_WrappersLetTweensDriveMaterialsTextAndTransforms()
	{
		W.Ui();
		GameObject a = W.Box("a"), b = W.Box("b"), group = new GameObject("group");
		W.Box("c1", group.transform); W.Box("c2", group.transform);
		TextMesh text = new GameObject("text").AddComponent<TextMesh>(), shadow = new GameObject("shadow").AddComponent<TextMesh>();
		Transform mover = new GameObject("mover").transform, orbit = new GameObject("orbit").transform, spin = new GameObject("spin").transform;
		orbit.position = new Vector3(1, 0, 0);
		// Each wrapper gets its own one-second tween on UIManager.tweener.
		Func<object, Tween> add = e => { var t = Linear(e); UIManager.tweener.addTween(t); return t; };
		// The alpha starts at 1, so half way to 0 it reads 0.5.
		add(new MatWrapper(a, "_Color")).to("a", 0f);
		add(new DoubleMatWrapper(a, b, "_TintColor")).fromTo("r", 0f, 1f);
		add(new ArrayMatWrapper(group, "_Color")).fromTo("color", Color.black, Color.white);
		// int2Text counts 0 → 10 and shows the whole number 5 at half time, on both the text and
		// the shadow.
		add(new TextWrapper(text, shadow, 0)).to("int2Text", 10f);
		add(new AddPosWrap(mover)).fromTo("addPosition", Vector3.zero, new Vector3(10, 0, 0));
		add(new RotateAroundWrapper(orbit, Vector3.zero, Vector3.forward, 0)).to("angle", 90f);
		add(new RotateAroundLocalWrapper(spin, Vector3.forward, 0)).to("angle", Mathf.PI / 2);

		Engine.Step(0.5f);
		Near(0.5f, a.renderer.material.GetColor("_Color").a);
		Near(0.5f, a.renderer.material.GetColor("_TintColor").r);
		Near(0.5f, b.renderer.material.GetColor("_TintColor").r);
		Assert.All(group.GetComponentsInChildren<Renderer>(), r => Near(0.5f, r.material.GetColor("_Color").g));
		Assert.Equal("5", text.text);
		Assert.Equal("5", shadow.text);
		Near(5f, mover.position.x); // each set adds the value: 0 then 5
		Near(0.7071f, orbit.position.y); // turned 45 degrees about the origin
		Near(45f, spin.localEulerAngles.z); // the old API's radians
	}

	[Fact]
	public void G4_EveryEasingGoesFromBToBPlusC()
	{
		// The periodic easings do not end at b + c, so they are left out.
		var periodic = new[] { Equations.Enum.sin, Equations.Enum.cos, Equations.Enum.sinOnePi, Equations.Enum.cosOnePi };
		foreach (Equations.Enum e in Enum.GetValues(typeof(Equations.Enum)))
		{
			if (e == Equations.Enum.MaxCount || periodic.Contains(e)) continue;
			var f = Equations.getEquation(e);
			// With arguments (t, 2, 3, 4), every curve must give 3 at t = 0 and 3 + 4 = 7 at t =
			// 2, within 0.01.
			Assert.True(Math.Abs(f(0, 2, 3, 4) - 3) < 0.01f, e + " starts at " + f(0, 2, 3, 4));
			Assert.True(Math.Abs(f(2, 2, 3, 4) - 7) < 0.01f, e + " ends at " + f(2, 2, 3, 4));
		}
		// MaxCount is not an easing, and getEquation throws for it.
		Assert.Throws<Exception>(() => Equations.getEquation(Equations.Enum.MaxCount));
	}

	[Fact]
	public void G4_TweenMaterialPlaysItsInfosOnTheTouchEventsItIsSetFor()
	{
		W.Ui();
		TweenMaterial tm = null, hover = null;
		Engine.Load(() =>
		{
			tm = W.Box("glow").AddComponent<TweenMaterial>();
			// Press must play the first info, ending on Red. Release must play the second, from
			// colors[0] to colors[1], ending on Blue.
			tm.triggerEvent = TweenTransform.TriggerEvent.ON_TOUCH_DOWN | TweenTransform.TriggerEvent.ON_TOUCH_UP_AS_BUTTON;
			tm.colors = new[] { Red, Blue };
			tm.tweenInfos = new[] { new TweenMaterial.Info { time = 0.5f }, new TweenMaterial.Info { time = 0.5f, fromIndex = 0, toIndex = 1 } };
			// With replay off, each info plays only once, so a later press changes nothing.
			tm.replayEnable = false;
			hover = W.Box("hover", null, new Vector3(3, 0, 0)).AddComponent<TweenMaterial>();
			hover.triggerEvent = TweenTransform.TriggerEvent.ON_TOUCH_ENTER;
			hover.colors = new[] { Red };
			hover.tweenInfos = new[] { new TweenMaterial.Info { time = 0.5f } };
		});
		Run(0.2f);
		Assert.Equal(Color.white, tm.element.color); // START is not set
		W.Press(Vector3.zero);
		Run(0.6f);
		Assert.Equal(Red, tm.element.color);
		W.Release(Vector3.zero);
		Run(0.6f);
		Assert.Equal(Blue, tm.element.color);
		W.Press(Vector3.zero); // both infos played and replay is off: nothing more plays
		W.Drag(new Vector3(3, 0, 0)); // the finger enters the other box
		Run(0.6f);
		Assert.Equal(Blue, tm.element.color);
		// Entering the hover box plays its only info, which ends on Red.
		Assert.Equal(Red, hover.element.color);
	}

	[Fact]
	public void G4_CallerLoopReversionAndDoubleTweensRunOnTheTweener()
	{
		new GameObject("tweener").AddComponent<TweenerBehaviour>();
		var tw = TweenerBehaviour.singleton;
		int once = 0, repeated = 0;
		// The first Caller fires once after 0.65 s, so once is 0 at 0.5 s and 1 at 0.75 s.
		tw.addTween(new Caller(0.65f, () => once++));
		tw.addTween(new Caller(0f, 3, 0.5f, () => repeated++));
		Props loop = new Props(), forward = new Props(), back = new Props(), first = new Props(), second = new Props();
		// TweenLoop with true runs its second pass backwards; with false, both passes run
		// forwards.
		tw.addTween(new TweenLoop(loop, 1f, 0f, true, Equations.linear).LoopCount(2).fromTo("f", 0f, 10f));
		tw.addTween(new TweenLoop(forward, 1f, 0f, false, Equations.linear).LoopCount(2).fromTo("f", 0f, 10f));
		// TweenReversion goes 0 → 10 in 0.5 s and comes back in the next 0.5 s, so it reads 5 at
		// both 0.25 s and 0.75 s.
		tw.addTween(new TweenReversion(back, 1f, 0f, Equations.linear).fromTo("f", 0f, 10f));
		// tween2 runs next to the main tween: first goes 0 → 10 and second 0 → 20, giving 2.5 and
		// 5 at 0.25 s.
		var both = new DoubleTweens(first, 1f, 0f, Equations.linear) { tween2 = Linear(second).fromTo("f", 0f, 20f) };
		tw.addTween(both.fromTo("f", 0f, 10f));

		Engine.Step(0.25f);
		Near(2.5f, loop.f); Near(5f, back.f); Near(2.5f, first.f); Near(5f, second.f);
		Engine.Step(0.25f);
		Near(10f, back.f); // the way out takes half the time
		Assert.Equal(0, once);
		Engine.Step(0.25f);
		Assert.Equal(1, once);
		Near(5f, back.f);
		// The total is now 1.05 s, past the end of the reversion.
		Engine.Step(0.3f);
		Assert.Equal(0f, back.f); // back to the start value
		Engine.Step(0.25f); // the loop's second pass runs backwards
		Near(7.5f, loop.f);
		Assert.Equal(3, repeated); // at 0, 0.5 and 1 s
		// After 2.1 s in all, both loops have finished their two passes.
		Engine.Step(0.8f);
		Assert.Equal(0f, loop.f); // two passes, ending on the start value
		Assert.Equal(10f, forward.f); // without reversion both passes run forwards, ending on the end value
		Assert.Equal(1, once);
	}

	[Fact]
	public void G5_VisualEffectSlowsTimeZoomsAndShakesTheCamera()
	{
		W.App();
		var cam = W.Cam().transform;
		var fx = new GameObject("fx").AddComponent<VisualEffect>();
		// timeScale is still 0.4 after 0.9 s and back to 1 after 1.1 s.
		fx.slowMotion();
		Run(0.9f);
		Assert.Equal(0.4f, Time.timeScale);
		Run(0.2f); // a second of real time
		Assert.Equal(1f, Time.timeScale);

		fx.cameraZoom(Vector3.zero, 1f, 0.5f);
		fx.cameraShock(1f, 2f); // ignored while the zoom runs
		Engine.Step(0.5f);
		Near(-5f, cam.position.z);
		Engine.Step(0.6f);
		Assert.Equal(new Vector3(0, 0, -10), cam.position);

		fx.cameraShock(1f, 2f);
		// The shake moves the camera 2 away at once, and after 1.1 s it is back in place.
		Near(2f, Vector3.Distance(cam.position, new Vector3(0, 0, -10)));
		Run(1.1f);
		Assert.Equal(new Vector3(0, 0, -10), cam.position);
	}

	[Fact]
	public void G5_SpriteSheetPlayersStepTheTextureOffset()
	{
		var strip = W.Box("strip").AddComponent<XuLieZhen>();
		// With zhenshu 3 and zhenx 0.25, the strip's x offset reads 0.25 after the first 0.1 s
		// tick and wraps to 0 on the third.
		strip.zhenshu = 3; strip.zhenx = 0.25f;
		var holder = new GameObject("holder").transform;
		var w5 = W.Box("w5", holder);
		var sheet = W.Box("sheet", holder).AddComponent<zhendonghua>();
		// With zhenshu 4, the sheet's y offset goes 0.75, 0.5, 0.25, 0, and is 0.75 again on the
		// fifth tick.
		sheet.zhenshu = 4;
		var medal = W.Box("medal").AddComponent<zhendonghua_chengjiu>();
		// once stops medal after one pass: 0.5, then 0, where it stays.
		medal.zhenshu = 2; medal.once = true;
		Func<Component, Vector2> offset = c => c.renderer.material.mainTextureOffset;

		Engine.Step(0.1f);
		Assert.Equal(new Vector2(0.25f, 0), offset(strip));
		Assert.Equal(new Vector2(0, 0.75f), offset(sheet));
		Assert.Equal(new Vector2(0, 0.5f), offset(medal));
		Engine.Step(0.1f);
		Engine.Step(0.1f);
		Assert.Equal(Vector2.zero, offset(strip)); // third tick wraps
		Assert.Equal(new Vector2(0, 0.25f), offset(sheet));
		Assert.Equal(Vector2.zero, offset(medal)); // one pass, then it stays
		Engine.Step(0.1f);
		Engine.Step(0.1f);
		Assert.Equal(Vector2.zero, offset(medal));
		Assert.Equal(new Vector2(0, 0.75f), offset(sheet));

		UnityEngine.Object.Destroy(sheet.gameObject);
		Engine.Step(0.1f);
		Assert.Equal(new Vector2(0, -0.2f), offset(w5.transform)); // a non-combo sheet moves w5 on
	}

	[Fact]
	public void G5_BlinkAndMotionHelpers()
	{
		var app = new GameObject("app").AddComponent<App>();
		var menuHint = new GameObject("menuHint").AddComponent<shanshuo2>(); // blinks while not playing
		// DestroyTime is 1.2 s. The child renderer is off at 0.5 s and on at 1.0 s; at 1.3 s it is
		// off and the blinker is disabled.
		menuHint.DestroyTime = 1.2f;
		var r2 = W.Box("r2", menuHint.transform).renderer;
		Engine.Step(0.5f);
		Assert.False(r2.enabled);
		Engine.Step(0.5f);
		Assert.True(r2.enabled);
		Engine.Step(0.3f);
		Assert.False(r2.enabled);
		Assert.False(menuHint.enabled);

		app.play();
		var grow = new GameObject("grow").AddComponent<Enlarge>();
		// b starts false. Enlarge sets it true when it has finished and put the scale back to one.
		grow.time = 0.25f; grow.bigscale = 0.1f; grow.b = false;
		var spin = new GameObject("spin").AddComponent<xuanzhuan>();
		var combo = new GameObject("combo").AddComponent<ComboMove>();
		Engine.Step(0.1f);
		Engine.Step(0.1f);
		Near(1.2f, grow.transform.localScale.x);
		Engine.Step(0.1f);
		Assert.Equal(Vector3.one, grow.transform.localScale);
		Assert.True(grow.b);
		Near(3f, spin.transform.localEulerAngles.z);
		Near(0.9f, combo.transform.position.y);

		var hint = new GameObject("hint").AddComponent<shanshuo>(); // blinks while playing
		hint.DestroyTime = 1.2f;
		var r = W.Box("r", hint.transform);
		Engine.Step(0.5f);
		Assert.False(r.renderer.enabled);
		Engine.Step(0.5f);
		Assert.True(r.renderer.enabled);
		Engine.Step(0.3f);
		Assert.False(r.renderer.enabled);
		Assert.False(r.collider.enabled);
		Assert.False(hint.enabled);

		W.Ui();
		var bar = new GameObject("bar").AddComponent<BarAnimation>();
		Func<Vector3> look = () => bar.transform.rotation * Vector3.forward;
		Vector3 rest = Quaternion.Euler(45, 0, 0) * Vector3.forward;
		bar.visible = true; // spins after a random 1 to 25 s
		bool spun = false;
		// 110 steps of 0.25 s cover 27.5 s, longer than the 25 s maximum wait, so at least one
		// spin must be seen.
		for (int i = 0; i < 110; i++) { Engine.Step(0.25f); spun |= Vector3.Distance(look(), rest) > 0.1f; }
		Assert.True(spun);
		// Hiding the bar snaps it back at once to its rest direction, 45° about x, and it stays
		// there.
		bar.visible = false;
		Assert.Equal(0f, Vector3.Distance(look(), rest), 3);
		for (int i = 0; i < 110; i++) { Engine.Step(0.25f); Assert.Equal(0f, Vector3.Distance(look(), rest), 3); }
	}

	[Fact]
	public void G5_ShowxingxingFliesTheStarsInOneAfterAnother()
	{
		showxingxing stars = null;
		var sound = new AudioClip();
		Engine.Load(() =>
		{
			stars = new GameObject("xingxings").AddComponent<showxingxing>();
			stars.xingxing = Engine.AsPrefab(W.Box("xingxing"));
			stars.xingxing.AddComponent<AudioSource>();
			stars.yanhua = Engine.AsPrefab(new GameObject("yanhua"));
			stars.pos = new[] { 0f, 1f, 2f, 0.5f, 1.5f }.Select(x => W.Box("slot", null, new Vector3(x, 0, 0)).transform).ToArray();
			// The later checks only require each star's final x to lie between its slot − 0.11 and
			// slot + 0.001, and its scale to stay below bigScale.
			stars.speed = -0.1f; stars.scale = 0.001f; stars.bigScale = 2; stars.sound = sound;
		});
		// Only the first three slots are used, so three stars are made, each carrying the
		// template's AudioSource and all hidden at first.
		stars.Showxinxing(true, stars.pos.Take(3).ToArray());
		var list = stars.GetComponentsInChildren<AudioSource>();
		Assert.Equal(3, list.Length);
		Assert.All(list, a => Assert.False(a.renderer.enabled));

		Run(2f); // the first lands after 50 steps and shows the second
		Assert.True(list[0].isPlaying && list[0].clip == sound);
		Assert.True(list[1].renderer.enabled);
		Assert.False(list[2].renderer.enabled);
		Assert.NotNull(GameObject.Find("yanhua(Clone)"));
		Run(3.5f);
		for (int i = 0; i < 3; i++)
		{
			Assert.True(list[i].isPlaying);
			Assert.InRange(list[i].transform.position.x, i - 0.11f, i + 0.001f);
			Assert.True(list[i].transform.localScale.x < 2);
		}
		// RemoveAll's result is only seen after a step.
		stars.RemoveAll();
		Engine.Step(0.1f);
		Assert.Empty(stars.GetComponentsInChildren<AudioSource>());
	}

	[Fact]
	public void G5_ActorDeathScattersItsBodiesThenDestroysThem()
	{
		var app = W.App();
		var body = new GameObject("animal");
		body.AddComponent<Rigidbody>(); body.AddComponent<ConstantForce>();
		var leg = new GameObject("leg");
		leg.transform.parent = body.transform;
		leg.AddComponent<Rigidbody>(); leg.AddComponent<ConstantForce>();
		var actor = body.AddComponent<Actor>();
		body.AddComponent<RigidbodyActor>();
		// Adding RigidbodyActor makes the child bodies kinematic. hit returns false for the main
		// body and true for a child.
		Assert.True(leg.rigidbody.isKinematic);
		Assert.False(actor.hit(Vector3.zero, Vector3.zero, body.rigidbody)); // the main body
		Assert.True(actor.hit(Vector3.zero, Vector3.zero, leg.rigidbody));

		Engine.Step(0.1f);
		// hp goes from 100 to 40, so the 0.9 of the 60.9 damage is dropped; the next 50 kills the
		// actor.
		actor.hurt(60.9f);
		Assert.Equal(40, actor.hp);
		actor.hurt(50f);
		// On death the child is moved under app.temp, made dynamic, stops colliding and gets a
		// force of −200 on y.
		Assert.Same(app.temp, leg.transform.parent);
		Assert.False(leg.rigidbody.isKinematic);
		Assert.False(leg.rigidbody.detectCollisions);
		Near(-200f, leg.GetComponent<ConstantForce>().force.y);
		// Calling dead again after death throws.
		Assert.Throws<Exception>(() => actor.dead());
		// The bodies are destroyed between 0.9 s and 1.1 s after death; a destroyed object tests
		// false.
		Run(0.9f);
		Assert.True(leg);
		Run(0.2f);
		Assert.False(leg);
		Assert.False(body);
	}

	[Fact]
	public void H_NumTextureShowsTheDigitsRightAlignedWithBlankCells()
	{
		var num = new GameObject("gold").AddComponent<numTexture>();
		num.NumObjArray = Enumerable.Range(0, 4).Select(i => W.Box("d" + i, num.transform)).ToArray();
		// 305 across four cells with 16 tiles: the offsets × 16 give tiles 10, 3, 0, 5, so tile 10
		// fills the unused left cell.
		num.NumInt = 305; num.NumXSize = 16;
		Func<float[]> offsets = () => num.NumObjArray.Select(d => d.renderer.material.GetTextureOffset("_MainTex").x * 16).ToArray();
		Engine.Step(0.1f);
		Assert.Equal(new float[] { 10, 3, 0, 5 }, offsets());
		Assert.Equal(new Vector2(1f / 16, 1), num.NumObjArray[0].renderer.material.mainTextureScale);
		num.NumInt = 0;
		num.SetNumber();
		// 0 shows a single 0 in the right cell, and the other three cells get tile 10.
		Assert.Equal(new float[] { 10, 10, 10, 0 }, offsets());
	}

	[Fact]
	public void H_FontStoreCachesFontsByDefinition()
	{
		TextAsset a = new TextAsset(), b = new TextAsset();
		var font = FontStore.GetFont(a);
		Assert.Same(a, font.fontDef);
		Assert.Same(font, FontStore.GetFont(a));
		Assert.NotSame(font, FontStore.GetFont(b));
		// A null definition gives null instead of a cached font.
		Assert.Null(FontStore.GetFont(null));
	}

	[Fact]
	public void H_AnimationText3dCountsUpAndPopsAFadingText()
	{
		var app = W.App();
		W.Ui();
		var go = new GameObject("score");
		go.AddComponent<MeshRenderer>();
		var sh = new GameObject("shadow");
		sh.AddComponent<MeshRenderer>(); sh.AddComponent<TextMesh>();
		sh.transform.parent = go.transform;
		var text = go.AddComponent<AnimationText3d>();
		// shadow is the child with a TextMesh, found when the component is added.
		Assert.NotNull(text.shadow);

		// Counts from 0 to 100 over 1 s: 50 at half time and 100 after the end.
		text.numberAnim(0, 100);
		Engine.Step(0.5f);
		Assert.Equal("50", text.text);
		Assert.Equal("50", text.shadow.text);
		Engine.Step(0.6f);
		Assert.Equal("100", text.shadow.text);
		// A change of one is set at once, without counting.
		text.numberAnim(100, 101);
		Assert.Equal("101", text.text);
		text.numberAnim(0, 50);
		Engine.Step(0.5f);
		text.numberAnim(25, 26); // a step of one stops the running count
		Engine.Step(0.6f);
		Assert.Equal("26", text.text);

		// The popup starts at scale zero under app.temp, then rises, grows and fades, and it is
		// destroyed within 0.9 s.
		var popup = text.newText(5, new Vector3(1, 2, 0));
		Assert.Same(app.temp, popup.parent);
		Assert.Equal("+5", popup.GetComponent<TextMesh>().text);
		Assert.Equal("+5", popup.Find("shadow").GetComponent<TextMesh>().text);
		Assert.Equal(Vector3.zero, popup.localScale);
		Engine.Step(0.4f);
		Assert.True(popup.position.y > 2 && popup.localScale.x > 0);
		float alpha = popup.renderer.material.GetColor("_Color").a;
		Assert.True(alpha > 0 && alpha < 1);
		// The shadow fades in step with the text.
		Assert.Equal(alpha, popup.Find("shadow").renderer.material.GetColor("_Color").a);
		Engine.Step(0.4f);
		Engine.Step(0.1f);
		Assert.False(popup);
	}

	[Fact]
	public void H_ProductInfoFillsTheGoldAndPriceLabels()
	{
		ProductInfo info = null;
		Engine.Load(() =>
		{
			info = new GameObject("daojuA").AddComponent<ProductInfo>();
			new GameObject("gold").AddComponent<TextMesh>().transform.parent = info.transform;
			new GameObject("price").AddComponent<TextMesh>().transform.parent = info.transform;
			info.id = "com.cymenex.daojuA"; info.price = "6"; info.buyGoldCount = 2000;
		});
		Assert.Equal("2000", info.transform.Find("gold").GetComponent<TextMesh>().text);
		Assert.Equal("6", info.transform.Find("price").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void H_HitsNumShowsTheChainAndPaysTheBonusWhenItEnds()
	{
		W.App();
		W.Cam();
		// Recorder is the parent that receives what HitsNum sends: log holds the message names and
		// last holds the latest value.
		var handler = new GameObject("zoo").AddComponent<Recorder>();
		var go = new GameObject("hits");
		go.transform.parent = handler.transform;
		go.AddComponent<MeshRenderer>();
		var hits = go.AddComponent<HitsNum>();
		Assert.False(go.renderer.enabled);

		// The label stays hidden after the first hit and shows from the second.
		hits.hitOnes();
		Engine.Step(0.1f);
		Assert.False(go.renderer.enabled); // from the second hit on
		hits.hitOnes();
		hits.hitOnes();
		hits.hitOnes();
		Assert.True(go.renderer.enabled);
		Assert.Equal("4 Hits ", hits.text);
		// A chain ends between 0.4 and 0.6 s after its last hit, and only then is addScore sent.
		Engine.Step(0.4f);
		Assert.Empty(handler.log);
		Engine.Step(0.2f);
		Assert.Equal(new[] { "addScore" }, handler.log);
		// For this 4-hit chain the bonus is 100 × 2^1.25 ≈ 237.8.
		Near(100 * Mathf.Pow(2, 1.25f), (float)handler.last);
		Engine.Step(0.6f);
		Assert.False(go.renderer.enabled);
		// After paying, the label hides and its scale is back to one.
		Assert.Equal(Vector3.one, go.transform.localScale);

		hits.hitOnes(); // a lone hit pays nothing
		Run(1f);
		// The log still holds only the entry from the earlier chain.
		Assert.Single(handler.log);
	}
}
