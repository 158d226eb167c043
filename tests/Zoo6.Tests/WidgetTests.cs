/*
 * Drives the 3D UI widgets through a simulated engine. W helpers build a camera, boxes and press,
 * drag, release and tap gestures, and Engine.Step and Run advance time. Recorder components on
 * parent or handler objects log the messages the widgets send. Each test builds a hierarchy and
 * plays input on it. It then checks positions, renderer and collider flags and the logged
 * messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WidgetTests : CheckedGame
{
	/// <summary>
	/// Adds a named child with only a MeshRenderer, so a test can watch that renderer's enabled
	/// flag as the widget toggles it.
	/// </summary>
	static GameObject Sprite(string name, Transform parent)
	{
		var go = new GameObject(name);
		go.AddComponent<MeshRenderer>();
		go.transform.parent = parent;
		return go;
	}

	[Fact]
	public void I_Button3dClickReachesItsHandlerThroughTouchInput()
	{
		W.Ui();
		var panel = new GameObject("startPanel").AddComponent<Recorder>();
		var go = W.Box("_play", panel.transform);
		var normal = Sprite("normal", go.transform).renderer;
		var down = Sprite("touchDown", go.transform).renderer;
		var button = go.AddComponent<Button3d>();
		go.AddComponent<TouchStateAnimation>();
		go.AddComponent<TouchAnimation>();
		var enable = go.AddComponent<Button3dEnable>();
		var disable = Sprite("Disable", go.transform).renderer;
		Assert.False(down.enabled);

		W.Press(Vector3.zero);
		Assert.True(down.enabled && !normal.enabled); // the pressed look
		// While pressed, the button shrinks to 0.9 of its size and returns to exactly one on
		// release.
		Near(0.9f, go.transform.localScale.x);
		W.Release(Vector3.zero);
		Assert.True(normal.enabled && !down.enabled);
		Assert.Equal(Vector3.one, go.transform.localScale);
		// The message name comes from the button's name, so "_play" gives "on_play". The button
		// itself is the argument, and it goes to the parent Recorder.
		Assert.Equal(new[] { "on_play" }, panel.log);
		Assert.Same(button, panel.last);

		// Down and up fall on different spots, so no click is sent and the log keeps its single
		// entry.
		W.Press(Vector3.zero); // released elsewhere: no click
		W.Release(new Vector3(3, 0, 0));
		Assert.Single(panel.log);

		var shop = new GameObject("shop").AddComponent<Recorder>();
		// Setting onHandleObjct sends later clicks to shop instead of the parent panel.
		button.onHandleObjct = shop;
		W.Tap(Vector3.zero);
		Assert.Equal(new[] { "on_play" }, shop.log);

		// Disabling hides the button's own renderer and shows the "Disable" child, and taps are
		// ignored until it is enabled again.
		enable.buttonStateEnable = false;
		Assert.False(go.renderer.enabled);
		Assert.True(disable.enabled);
		W.Tap(Vector3.zero);
		Assert.Single(shop.log);
		enable.buttonStateEnable = true;
		Assert.False(disable.enabled);
		W.Tap(Vector3.zero);
		Assert.Equal(2, shop.log.Count);
	}

	/// <summary>
	/// Compares floats to three decimal places.
	/// </summary>
	static void Near(float expected, float actual) { Assert.Equal(expected, actual, 3); }
	/// <summary>
	/// Compares vectors by distance under 1e-3 and prints both values on failure.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " != " + actual); }

	[Fact]
	public void I_List3dScrollsItsItem3dRowsByDragAndSendsTheClickedOne()
	{
		W.Cam();
		var friends = new GameObject("friends").AddComponent<Recorder>();
		var list = new GameObject("list").AddComponent<List3d>();
		list.transform.parent = friends.transform;
		list.itemPrefab = Engine.AsPrefab(W.Box("row"));
		list.itemPrefab.AddComponent<TextMesh>();
		// Three rows of height 1 are visible at a time, so rows are laid out at y = 0, -1, -2.
		list.showLine = 3; list.itemSize = 1;
		Engine.Step(0.1f); // Start fills the list with 30 rows, 3 shown
		var rows = list.GetComponentsInChildren<Item3d>(true);
		Assert.Equal(30, rows.Length);
		Assert.Equal(new[] { true, true, true, false }, rows.Take(4).Select(r => r.itemVisible));
		Assert.Equal(new Vector3(0, -1, 0), rows[1].transform.localPosition);

		W.Tap(new Vector3(0, -1, 0));
		// The tap at y = -1 lands on the second row, whose text is "list1", and that Item3d is
		// what the parent receives.
		Assert.Equal("list1", ((Item3d)friends.last).text);

		W.Press(Vector3.zero);
		W.Drag(new Vector3(0, 5, 0)); // half the screen up: half way down the list
		W.Release(new Vector3(0, 5, 0));
		// A 5-unit drag is half the screen and sets scrollValue to 0.5. Row 13 then sits at the
		// top at local zero, and row 12 has scrolled out of view.
		Near(0.5f, list.scrollValue);
		Assert.False(rows[12].itemVisible);
		Assert.True(rows[13].itemVisible);
		Assert.Equal(Vector3.zero, rows[13].transform.localPosition);

		W.Press(Vector3.zero); // a drag that ends on the row it began on is no click
		W.Drag(new Vector3(0, 1, 0));
		W.Drag(Vector3.zero);
		W.Release(Vector3.zero);
		// The log still holds only the earlier tap, so a drag that comes back to its starting row
		// sends nothing.
		Assert.Single(friends.log);
		W.Tap(Vector3.zero);
		Assert.Equal("list13", ((Item3d)friends.last).text);
		list.find("list3"); // one match, fewer than showLine, scrolled half way: it shows at the top
		Assert.True(rows[3].itemVisible);
		Assert.Equal(Vector3.zero, rows[3].transform.localPosition);
	}

	[Fact]
	public void I_RingList3dTurnsItsRingItem3dByDragAndSendsTheTappedOne()
	{
		W.Ui();
		var menu = new GameObject("menu").AddComponent<Recorder>();
		var ring = new GameObject("ring").AddComponent<RingList3d>();
		ring.transform.parent = menu.transform;
		var items = Enumerable.Range(0, 4).Select(i => W.Box("item" + i, ring.transform).AddComponent<RingItem3d>()).ToArray();
		Engine.Step(0.1f);
		// Four items sit on a unit ring a quarter turn apart: item0 in front at z = -1 and item1
		// at x = 1.
		Assert.Equal(new Vector3(0, 0, -1), items[0].transform.localPosition); // in front
		Near(1f, items[1].transform.localPosition.x);

		W.Tap(Vector3.zero);
		Assert.Equal(new[] { "click item0" }, menu.log);

		W.Press(Vector3.zero);
		W.Drag(new Vector3(180 / 64f, 0, 0)); // 180 pixels at half a degree each
		W.Release(new Vector3(180 / 64f, 0, 0));
		// A quarter turn brings item1 to the front at x = 0 and moves item0 to x = 1. The drag
		// sends no click.
		Near(1f, items[0].transform.localPosition.x);
		Near(0f, items[1].transform.localPosition.x);
		Assert.Single(menu.log);
	}

	[Fact]
	public void I_ItemsBar3dLaysOutItsRowAndFlingsItBackWithinItsLimits()
	{
		W.Ui();
		ItemsBar3d bar = null;
		// Fields are set inside Engine.Load, so they are in place before the bar lays out its
		// children.
		Engine.Load(() =>
		{
			bar = new GameObject("bar").AddComponent<ItemsBar3d>();
			bar.offset = new Vector3(2, 0, 0); bar.dragEnable = true;
			bar.minPos = new Vector3(-4, 0, 0); bar.maxPos = new Vector3(1, 0, 0);
			foreach (int x in new[] { 5, 1, 3 }) W.Box("i" + x, bar.transform, new Vector3(x, 0, 0));
		});
		// Children created at x = 5, 1, 3 are sorted by x and re-placed every 2 units from 0. Each
		// child also gets a Message2Parent.
		Assert.Equal(new[] { "i1 0", "i3 2", "i5 4" }, bar.transform.Cast<Transform>().Select(t => t.name + " " + t.localPosition.x));
		Assert.All(bar.transform.Cast<Transform>(), t => Assert.NotNull(t.GetComponent<Message2Parent>()));

		W.Press(new Vector3(2, 0, 0));
		W.Drag(new Vector3(3, 0, 0));
		// Dragging from x = 2 to 3 moves the bar 1 unit, the same distance as the finger.
		Assert.Equal(new Vector3(1, 0, 0), bar.transform.localPosition); // follows the finger
		// The finger was still moving at release, so the bar keeps going past maxPos.x = 1 to
		// beyond 4. Once it stops, it returns to exactly maxPos.
		W.Release(new Vector3(3.5f, 0, 0)); // still moving: flung on
		Run(0.5f);
		Assert.True(bar.transform.localPosition.x > 4);
		Run(1f);
		Assert.Equal(bar.maxPos, bar.transform.localPosition); // and back to the limit
	}

	[Fact]
	public void I_ItemsWin3dPlacesItemsOnTheGridOfTheirItemIndex()
	{
		// Each cell (x, y) is placed at x times offset.x and y times offset.y: a at (1,2) goes to
		// (2,-2) and b at (0,1) goes to (0,-1).
		var win = new GameObject("win").AddComponent<ItemsWin3d>();
		win.offset = new Vector3(2, -1, 0);
		Func<string, int, int, GameObject> item = (name, x, y) =>
		{
			var go = new GameObject(name);
			go.transform.parent = win.transform;
			go.transform.position = new Vector3(9, 9, 9);
			var ii = go.AddComponent<ItemIndex>();
			ii.xIndex = x; ii.yIndex = y;
			return go;
		};
		GameObject a = item("a", 1, 2), b = item("b", 0, 1), twin = item("twin", 1, 2), free = new GameObject("free");
		free.transform.parent = win.transform;
		win.updateItemsBar();
		Assert.Equal(new Vector3(2, -2, 0), a.transform.localPosition);
		Assert.Equal(new Vector3(0, -1, 0), b.transform.localPosition);
		// twin asks for the cell a already holds, so it stays at its original (9,9,9). The window
		// sits at the origin, so local and world positions agree.
		Assert.Equal(new Vector3(9, 9, 9), twin.transform.localPosition); // same cell: left where it was
		Assert.Equal(Vector3.zero, free.transform.localPosition); // no index: cell 0x0
		win.updateItemsName();
		// updateItemsName renames each child after its cell, "x" then "y", in child order. The
		// child with no index is named "0x0".
		Assert.Equal(new[] { "1x2", "0x1", "1x2", "0x0" }, win.transform.Cast<Transform>().Select(t => t.name));
	}

	[Fact]
	public void I_ValueBar3dScalesItsLengthToTheValue()
	{
		var go = new GameObject("xulicao");
		// The starting x scale of 4 is the full length. Value 25 gives a quarter of it, 1, and
		// percent 0.5 gives value 50 and length 2.
		go.transform.localScale = new Vector3(4, 1, 1);
		var bar = go.AddComponent<ValueBar3d>();
		bar.value = 25;
		Assert.Equal(new Vector3(1, 1, 1), go.transform.localScale);
		bar.percent = 0.5f;
		Assert.Equal(50f, bar.value);
		Assert.Equal(new Vector3(2, 1, 1), go.transform.localScale);
		// A percent above 1 throws.
		Assert.Throws<Exception>(() => { bar.percent = 1.5f; });
	}

	[Fact]
	public void I_MsgBoxFromUIManagerDropsInAndSendsTheClickedLabel()
	{
		var ui = W.Ui();
		var prefab = Engine.AsPrefab(new GameObject("msgbox"));
		var box = prefab.AddComponent<MsgBox>();
		box.msgTextMesh = prefab.AddComponent<TextMesh>();
		foreach (var kv in new Dictionary<string, float> { { "YES", -2 }, { "NO", 2 } })
		{
			// The YES and NO buttons sit at x = -2 and 2 inside the prefab and call onClickYes and
			// onClickNO.
			var b = W.Box(kv.Key, prefab.transform, new Vector3(kv.Value, 0, 0));
			b.AddComponent<TextMesh>();
			b.AddComponent<Button3d>().onClickFunction = kv.Key == "YES" ? "onClickYes" : "onClickNO";
		}
		ui.msgBoxPrefab = box;
		var shop = new GameObject("shop").AddComponent<Recorder>();

		// createMsgBox makes the box from msgBoxPrefab, and showMsgBox sets its text and returns
		// the box. The YES label is replaced with the text checked below.
		var msg = ui.createMsgBox().showMsgBox("Buy?");
		msg.onHandleObjct = shop;
		Assert.Equal("Buy?", msg.msgTextMesh.text);
		Assert.Equal("确定", msg.transform.Find("YES").GetComponent<TextMesh>().text);
		Engine.Step(0.25f);
		// The box drops in from above: at 0.25 seconds it is still above the origin, and by 0.55
		// seconds it has settled.
		Assert.True(msg.transform.position.y > 0);
		Run(0.3f);
		Assert.Equal(Vector3.zero, msg.transform.position); // 10 units in front of the UI camera

		W.Tap(new Vector3(-2, 0, 0));
		W.Tap(new Vector3(2, 0, 0)); // answered already
		// Only the first answer is sent, as "msgbox" plus the clicked label. The later NO tap
		// sends nothing.
		Assert.Equal(new[] { "msgbox 确定" }, shop.log);
		Run(0.6f);
		// Unity's bool conversion is false for a destroyed object, so this checks the box was
		// destroyed after sliding out.
		Assert.False(msg); // slid out and destroyed
	}

	[Fact]
	public void I_UIMoveMovesBetweenItsPositionsShowingOrHiding()
	{
		W.Ui();
		UIMove panel = null;
		Engine.Load(() =>
		{
			panel = W.Box("shopPanel").AddComponent<UIMove>();
			panel.posList = new List<Vector3> { Vector3.zero, new Vector3(5, 0, 0), new Vector3(0, 5, 0) };
			// autoSetPosInAwake = 1 places the panel at posList[1] on Awake. Hide turns off both
			// its renderer and its collider.
			panel.autoSetPosInAwake = 1;
			panel.visibleStateInAwake = UIMove.VisibleStateInAwake.Hide;
		});
		Assert.Equal(new Vector3(5, 0, 0), panel.transform.localPosition);
		Assert.False(panel.renderer.enabled || panel.collider.enabled);

		// true moves it to posList[0], and ShowInStart turns it visible as the move starts.
		panel.move(true, UIMove.VisibleState.ShowInStart);
		Engine.Step(0.1f);
		Assert.Equal(Vector3.zero, panel.transform.localPosition);
		Assert.True(panel.renderer.enabled && panel.collider.enabled);

		// Moving from index 1 to 2 ends at (0,5,0), and HideInComplete turns the renderer off once
		// the move is done.
		panel.move(1, 2, UIMove.VisibleState.HideInComplete);
		Engine.Step(0.1f);
		Assert.Equal(new Vector3(0, 5, 0), panel.transform.localPosition);
		Assert.False(panel.renderer.enabled);
	}

	[Fact]
	public void I_MovementButton3dTurnsADragIntoADirection()
	{
		W.Ui();
		var player = new GameObject("player").AddComponent<Recorder>();
		MovementButton3d stick = null;
		Renderer knob = null;
		Engine.Load(() =>
		{
			stick = W.Box("stick", player.transform, new Vector3(-3, 0, 0)).AddComponent<MovementButton3d>();
			knob = Sprite("centerButton", stick.transform).renderer;
		});
		Assert.False(knob.enabled);

		// Pressing near the stick moves its centre to the finger and shows the centerButton knob.
		W.Press(new Vector3(-3.2f, 0.25f, 0));
		Near(new Vector3(-3.2f, 0.25f, 0), stick.transform.position); // the stick comes to the finger
		Assert.True(knob.enabled);
		W.Drag(new Vector3(-1.2f, 0.25f, 0));
		// The finger is 2 units right of the centre, so direction is clamped to the unit vector
		// (1,0,0). The knob stays on the rim at -3.2 + 1 = -2.2.
		Near(new Vector3(1, 0, 0), stick.direction); // clamped to length 1
		Near(-2.2f, knob.transform.position.x); // held on the rim
		W.Release(new Vector3(-1.2f, 0.25f, 0));
		// Release puts the stick back at its home position, zeroes direction and hides the knob.
		Near(new Vector3(-3, 0, 0), stick.transform.position);
		Assert.Equal(Vector3.zero, stick.direction);
		Assert.False(knob.enabled);
		Assert.Equal(new[] { "stick begin", "stick move", "stick move", "stick end" }, player.log);
	}

	[Fact]
	public void I_TextFieldEnterReachesItsHandlerThroughUIManager()
	{
		var ui = W.Ui();
		ui.guiSkin = new GUISkin();
		var login = new GameObject("login").AddComponent<Recorder>();
		var other = new GameObject("other").AddComponent<Recorder>();
		var search = W.Box("search", login.transform).AddComponent<TextField>();
		search.onEnterKeyFunction = "onEnter";
		var account = new GameObject("account").AddComponent<AccountPasswordField>();
		account.transform.parent = login.transform;
		account.onEnterKeyFunction = "onEnter";
		account.onHandleObjct = other; // only while something is typed
		var register = new GameObject("register").AddComponent<RegisterField>();
		register.usernameText = "ann";

		// With account focused, a newline in inputString counts as Enter. The parent then receives
		// "enter account" and the focus is cleared.
		ui.focusField = account;
		Input.inputString = "\n";
		Engine.Step(0.1f);
		Assert.Equal(new[] { "enter account" }, login.log);
		Assert.Null(ui.focusField);
		account.enabled = false; // it also steps through its own fields on Enter

		W.Tap(Vector3.zero); // a tap gives the field the focus
		Assert.Same(search, ui.focusField);
		// A carriage return counts as Enter too. search has no onHandleObjct, so its message
		// reaches login, and other stays empty.
		Input.inputString = "\r";
		Engine.Step(0.1f);
		Assert.Equal("enter search", login.log.Last());
		Assert.Empty(other.log);

		ui.hotField = search; // Enter with no focus focuses the hot field
		Input.inputString = "\n";
		Engine.Step(0.1f);
		Assert.Same(search, ui.focusField);
		// Enter with nothing focused only moves the focus to hotField and sends no message, so the
		// log stays at two entries.
		Assert.Equal(2, login.log.Count);
		Assert.Equal("ann", register.usernameText);
	}

	[Fact]
	public void I_WinWHChingeMsgFitsCameraAndPanelsToTheScreenShape()
	{
		var root = new GameObject("root");
		var cam = W.Cam();
		cam.transform.parent = root.transform;
		new GameObject("ui").AddComponent<UIManager>();
		var panel = new GameObject("panel").AddComponent<WinWHChange>();
		panel.transform.parent = root.transform;
		panel.pos32 = new Vector3(1, 2, 0);
		panel.scale34 = new Vector3(2, 2, 2);
		root.AddComponent<WinWHChingeMsg>();
		try
		{
			Run(0.6f);
			// At the default 960x640, orthographicSize is 8.5 and the panel takes pos32.
			Assert.Equal(8.5f, cam.orthographicSize);
			Assert.Equal(new Vector3(1, 2, 0), panel.transform.localPosition); // 960x640 is 3:2
			Screen.width = 768; Screen.height = 1024;
			Run(0.6f);
			// In a 768x1024 portrait shape, orthographicSize drops to 7 and the panel takes
			// scale34.
			Assert.Equal(7f, cam.orthographicSize);
			Assert.Equal(new Vector3(2, 2, 2), panel.transform.localScale);
		}
		finally { Screen.width = 960; Screen.height = 640; }
	}

	[Fact]
	public void J_TouchInputSendsDownMoveUpAndButtonOnlyOverTheSameCollider()
	{
		W.Ui();
		var a = W.Box("a", null, new Vector3(-2, 0, 0)).AddComponent<Recorder>();
		var b = W.Box("b", null, new Vector3(2, 0, 0)).AddComponent<Recorder>();
		W.Press(new Vector3(-2, 0, 0));
		W.Drag(new Vector3(2, 0, 0));
		W.Release(new Vector3(2, 0, 0));
		// A press over a that ends over b gives a down, move, exit and up, and b only an enter. No
		// button message goes to either, because release was over a different collider.
		Assert.Equal(new[] { "down", "move", "exit", "up" }, a.log);
		Assert.Equal(new[] { "enter" }, b.log);

		W.Tap(new Vector3(-2, 0, 0));
		Assert.Equal(new[] { "down", "up", "button" }, a.log.Skip(4));
		// A raw touch with fingerId 3 is handled like the mouse, so a Began then Ended over b
		// sends down, up and button.
		Input.touches.Add(new Touch(W.Px(new Vector3(2, 0, 0)), Vector2.zero, TouchPhase.Began) { fingerId = 3 });
		Engine.Step(0.1f);
		Input.touches.Add(new Touch(W.Px(new Vector3(2, 0, 0)), Vector2.zero, TouchPhase.Ended) { fingerId = 3 });
		Engine.Step(0.1f);
		Assert.Equal(new[] { "enter", "down", "up", "button" }, b.log);
	}

	[Fact]
	public void J_MessageRelaysPassTouchesAndPhysicsOn()
	{
		W.Ui();
		var pikeInput = new GameObject("PikeInput").AddComponent<Recorder>();
		var lane = W.Box("button1", pikeInput.transform, new Vector3(0, 2, 0));
		lane.AddComponent<Message2Parent>();
		var target = new GameObject("target").AddComponent<Recorder>();
		W.Box("relay", null, new Vector3(0, -2, 0)).AddComponent<Message2Target>().target = target;
		var transposition = new GameObject("ItemTransposition").AddComponent<Recorder>();
		W.Box("panel", transposition.transform, new Vector3(4, 2, 0)).AddComponent<Message2Item>();

		W.Tap(new Vector3(0, 2, 0));
		// Message2Parent passes down and button to the parent with its own name appended after
		// "<". The up appears without that suffix.
		Assert.Equal(new[] { "down<Message2Parent", "up", "button<Message2Parent" }, pikeInput.log);
		W.Tap(new Vector3(0, -2, 0));
		// Message2Target sends the same messages to its chosen target instead of the parent.
		Assert.Equal(new[] { "down<Message2Target", "up", "button<Message2Target" }, target.log);
		W.Tap(new Vector3(4, 2, 0));
		Assert.Equal(new[] { "ItemTouchUp" }, transposition.log);
		// Message2Item turns the tap into an ItemTouchUp on its parent, carrying the touch ray.
		// The ray starts at the camera, at z = -10.
		Near(new Vector3(4, 2, -10), ((Ray)transposition.last).origin);

		// Physics messages such as OnTriggerEnter are also passed on to the parent.
		lane.SendMessage("OnTriggerEnter", lane.collider);
		Assert.Equal("OnTriggerEnter", pikeInput.log.Last());
	}
}
