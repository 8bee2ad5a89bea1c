using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene from the example's builders on a fresh engine and runs it by frames.</summary>
static class Play
{
	public const float Frame = 0.02f;

	static Dictionary<FieldInfo, object> statics;

	/// <summary>Clears the engine and puts the game's statics back as they start, as a new run of the player does.</summary>
	public static void Load(string scene, int seed = 1)
	{
		EngineHost.Reset();
		if (statics == null)
			statics = typeof(UICalling).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> field in statics) field.Key.SetValue(null, field.Value);
		Scenes.Register();
		UnityEngine.Random.InitState(seed);
		EngineHost.LoadScene(scene);
	}

	public static void Seconds(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Frame); i > 0; i--) EngineHost.Step(Frame);
	}

	/// <summary>Runs frames until the condition holds, for at most the given time.</summary>
	public static void Until(Func<bool> condition, float seconds)
	{
		for (int i = (int)Math.Round(seconds / Frame); i > 0 && !condition(); i--) EngineHost.Step(Frame);
		Assert.True(condition());
	}

	public static void Key(KeyCode key)
	{
		EngineHost.PressKey(key);
		EngineHost.Step(Frame);
	}

	public static void Click(string name)
	{
		GameObject.Find(name).SendMessage("OnClick");
		EngineHost.Step(Frame);
	}

	public static T Find<T>() where T : UnityEngine.Object { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

	public static GameObject Spawn(string prefab, float x, float y)
	{
		return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab), new Vector3(x, y, 0), Quaternion.identity);
	}

	/// <summary>A coin kept beside the player for three frames, as if the player ran along with it.</summary>
	public static void HoldCoin<T>(Transform player) where T : Component
	{
		GameObject coin = new GameObject("Coin");
		coin.AddComponent<T>();
		for (int i = 0; i < 3; i++)
		{
			coin.transform.position = player.position + new Vector3(1, 0, 0);
			EngineHost.Step(Frame);
		}
		UnityEngine.Object.Destroy(coin);
	}

	/// <summary>Starts a block 7 units ahead of x, then a later one further on, and brings the first within 6 units, as the
	/// scroll would; returns the first and the later block.</summary>
	public static GameObject[] ReachTheFirstOfTwo(string prefab, float x)
	{
		GameObject first = Spawn(prefab, x + 7, 0);
		EngineHost.Step(Frame);
		GameObject later = Spawn(prefab, 50, 0);
		EngineHost.Step(Frame);
		first.transform.Translate(new Vector3(-2, 0, 0));
		EngineHost.Step(Frame);
		return new[] { first, later };
	}
}
