using System;
using System.IO;
using System.Linq;
using System.Reflection;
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
		foreach (var type in typeof(App).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
		{
			foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			type.TypeInitializer?.Invoke(null, null);
		}
	}

	/// <summary>Runs frames of 1/30 s for the given seconds.</summary>
	protected static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += 1f / 30) Engine.Step(1f / 30);
	}
}
