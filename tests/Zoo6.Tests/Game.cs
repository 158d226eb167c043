using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test as Unity starts play: an empty scene, fresh time, input and prefs in a new
/// temporary folder, and the game's static fields back to their initial values.</summary>
public abstract class Game
{
	protected Game()
	{
		Engine.Reset();
		Debug.enabled = false;
		Application.persistentDataPath = Directory.CreateTempSubdirectory("zoo6-").FullName;
		monkeyMoney.requests.Clear();
		ResetStatics();
	}

	/// <summary>Puts the game's static fields back to their initial values, as Unity does when play starts.</summary>
	public static void ResetStatics()
	{
		foreach (var type in typeof(App).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
			foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		// Reflection will not run a static constructor twice; a call emitted to it does.
		initialisers ??= typeof(App).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters && t.TypeInitializer != null).Select(type =>
		{
			var m = new DynamicMethod("cctor", null, Type.EmptyTypes, type.Module, true);
			var il = m.GetILGenerator();
			il.Emit(OpCodes.Call, type.TypeInitializer);
			il.Emit(OpCodes.Ret);
			return (Action)m.CreateDelegate(typeof(Action));
		}).ToArray();
		foreach (var init in initialisers) init();
	}
	static Action[] initialisers;

	/// <summary>Runs frames of 1/30 s for the given seconds.</summary>
	protected static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += 1f / 30) Engine.Step(1f / 30);
	}
}
