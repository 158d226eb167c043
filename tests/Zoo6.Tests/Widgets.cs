using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Small scenes for the widget, effect and platform tests: a main camera at z -10 (64 pixels
/// a unit, screen centre at the origin), blank boxes, and a finger on the mouse.</summary>
public static class W
{
	public static Camera Cam()
	{
		var go = new GameObject("Main Camera") { tag = "MainCamera" };
		go.transform.position = new Vector3(0, 0, -10);
		return go.AddComponent<Camera>();
	}

	/// <summary>Camera, UIManager (its real-time tweener) and the TouchInput dispatcher.</summary>
	public static UIManager Ui()
	{
		if (!Camera.main) Cam();
		var ui = new GameObject("ui");
		ui.AddComponent<TouchInput>();
		return ui.AddComponent<UIManager>();
	}

	public static App App()
	{
		var app = new GameObject("app").AddComponent<App>();
		app.play();
		return app;
	}

	/// <summary>A touchable blank: a renderer with its own material and a unit box collider.</summary>
	public static GameObject Box(string name, Transform parent = null, Vector3 pos = default(Vector3))
	{
		var go = new GameObject(name);
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material();
		go.AddComponent<BoxCollider>();
		go.transform.parent = parent;
		go.transform.position = pos;
		return go;
	}

	public static Vector3 Px(Vector3 world) { return new Vector3(480 + world.x * 64, 320 + world.y * 64, 0); }

	public static void Press(Vector3 world) { Input.mousePosition = Px(world); Input.SetMouseButton(0, true); Engine.Step(1f / 30); }
	public static void Drag(Vector3 world) { Input.mousePosition = Px(world); Engine.Step(1f / 30); }
	public static void Release(Vector3 world) { Input.mousePosition = Px(world); Input.SetMouseButton(0, false); Engine.Step(1f / 30); }
	public static void Tap(Vector3 world) { Press(world); Release(world); }

}

/// <summary>A Game whose test fails on any exception a script threw (the loop only collects them).</summary>
public abstract class CheckedGame : Game, IDisposable
{
	public void Dispose() { Assert.Empty(Engine.errors.Select(e => e.GetType().Name + ": " + e.Message + " " + e.StackTrace)); }
}

/// <summary>Records the messages the widgets send to their handler.</summary>
public class Recorder : MonoBehaviour
{
	public List<string> log = new List<string>();
	public object last;
	void R(string s, object arg) { log.Add(s); last = arg; }

	void on_play(Button3d b) { R("on_play", b); }
	void onListItemClick(MonoBehaviour item) { R("click " + item.name, item); }
	void onMsgBoxClickFunction(string label) { R("msgbox " + label, label); }
	void onMoveBegin(MovementButton3d m) { R("stick begin", m); }
	void onMove(MovementButton3d m) { R("stick move", m); }
	void onMoveEnd(MovementButton3d m) { R("stick end", m); }
	void onEnter(TextField f) { R("enter " + f.name, f); }
	void addScore(float s) { R("addScore", s); }
	void ItemTouchUp(Ray ray) { R("ItemTouchUp", ray); }
	void OnTriggerEnter(Collider c) { R("OnTriggerEnter", c); }

	void onTouchDown(Touch t) { R("down", t); }
	void onTouchMove(Touch t) { R("move", t); }
	void onTouchUp(Touch t) { R("up", t); }
	void onTouchUpAsButton(Touch t) { R("button", t); }
	void onTouchEnter(Touch t) { R("enter", t); }
	void onTouchExit(Touch t) { R("exit", t); }
	void onTouchDown(Touch t, MonoBehaviour from) { R("down<" + from.GetType().Name, from); }
	void onTouchUpAsButton(Touch t, MonoBehaviour from) { R("button<" + from.GetType().Name, from); }
}

/// <summary>A plain tween target with a property of every kind the property data handle.</summary>
public class Props
{
	public float f { get; set; }
	public double d { get; set; }
	public Vector2 v2 { get; set; }
	public Vector3 v3 { get; set; }
	public Vector3 v3s { get; set; }
	public Vector4 v4 { get; set; }
	public Quaternion q { get; set; } = Quaternion.identity;
	public Quaternion qs { get; set; } = Quaternion.identity;
	public Rect r { get; set; }
	public Color c { get; set; }
}
