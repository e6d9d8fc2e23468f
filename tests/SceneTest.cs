using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using com.evrotra.amazon.email;
using com.evrotra.appwarp.user;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new player's state and builds its scene with the example's own code;
/// what the game prints is kept in Output.
/// </summary>
public abstract class SceneTest : IDisposable
{
	private static readonly Lazy<string> server = new Lazy<string>(StartServers);
	// The static fields of the game's classes as a new player has them, before any test ran.
	private static readonly Dictionary<FieldInfo, object> initial = new[] { typeof(RamboState), typeof(AchievementState), typeof(BaseUserManager),
		typeof(BaseEmailController), typeof(ExampleUserManager), typeof(GiftCodeController), typeof(TouchScreen), typeof(OpenIABTest), typeof(GoogleAnalytics), typeof(AutoFade) }
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.ToDictionary(f => f, f => f.GetValue(null) is Array array ? array.Clone() : f.GetValue(null));
	private readonly TextWriter console = Console.Out;
	private readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		foreach (KeyValuePair<FieldInfo, object> field in initial)
		{
			field.Key.SetValue(null, field.Value is Array array ? array.Clone() : field.Value);
		}
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		UnityEngine.Random.InitState(7);
		Engine.errors.Clear();
		Engine.sceneLoader = Scenes.Load;
		Console.SetOut(TextWriter.Synchronized(output));
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Empty(Engine.errors);
	}

	protected string Output
	{
		get { return output.ToString(); }
	}

	// Points the game at the servers of stubs/Servers, started once on a free loopback port.
	protected static void UseServers()
	{
		Host.PointAt(server.Value);
	}

	private static string StartServers()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		Dictionary<string, string> keys = new Dictionary<string, string> {
			{ "YOUR_AWS_ACCESS_KEY_ID", "YOUR_AWS_SECRET_ACCESS_KEY" },
			{ "YOUR_AWS_ACCESS_KEY", "YOUR_AWS_SECRET_KEY" }
		};
		new Servers(port, keys, Path.Combine(AppContext.BaseDirectory, "codes.txt")).Start();
		return "http://127.0.0.1:" + port;
	}

	// Loads the scene and runs its first frame.
	protected static void Load(string scene)
	{
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	protected static void Run(float seconds, Action input = null)
	{
		Engine.Run(seconds, input);
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static T Get<T>(string name)
	{
		return Find(name).GetComponent<T>();
	}

	protected static void Click(string control)
	{
		Engine.Frame(() => Get<dfControl>(control).DoClick());
	}

	protected static void Press(string caption)
	{
		Engine.pressed = caption;
		Engine.Frame();
	}

	protected static void Field(int field, string text)
	{
		Engine.typedField = field;
		Engine.typedText = text;
		Engine.Frame();
	}

	protected static void Hit(GameObject bullet, string other)
	{
		Engine.Frame(() => bullet.SendMessage("OnTriggerEnter", Find(other).collider));
	}

	protected static int Count(string name)
	{
		return Engine.Active().Count(o => o.name == name);
	}
}
