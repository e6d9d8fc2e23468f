// Stand-in for the Unity engine (UnityEngine), not the engine itself: the value types, services
// and built-in components that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.SocialPlatforms;
using Numerics = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public float magnitude
		{
			get { return (float)Math.Sqrt(x * x + y * y + z * z); }
		}

		public Vector3 normalized
		{
			get { return magnitude > 1e-5f ? this / magnitude : zero; }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d.normalized * maxDistanceDelta;
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")";
		}
	}

	public struct Quaternion
	{
		private Numerics.Quaternion q;

		public static Quaternion identity
		{
			get { return new Quaternion { q = Numerics.Quaternion.Identity }; }
		}

		public static Quaternion Euler(float x, float y, float z)
		{
			const float rad = (float)(Math.PI / 180);
			return new Quaternion { q = Numerics.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad) };
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			Numerics.Matrix4x4 m = Numerics.Matrix4x4.CreateWorld(Numerics.Vector3.Zero, new Numerics.Vector3(-forward.x, -forward.y, -forward.z), Numerics.Vector3.UnitY);
			return new Quaternion { q = Numerics.Quaternion.CreateFromRotationMatrix(m) };
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion { q = Numerics.Quaternion.Concatenate(b.q, a.q) };
		}
	}

	public struct Matrix4x4
	{
		public Vector3 translation, scale;
		public Quaternion rotation;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			return new Matrix4x4 { translation = pos, rotation = q, scale = s };
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color black
		{
			get { return new Color { a = 1 }; }
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Time
	{
		private static readonly Stopwatch clock = Stopwatch.StartNew();
		public static float timeScale = 1f;

		public static float deltaTime
		{
			get { return Engine.FRAME * timeScale; }
		}

		public static float realtimeSinceStartup
		{
			get { return (float)clock.Elapsed.TotalSeconds; }
		}
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}

		public static int Range(int min, int max)
		{
			return min >= max ? min : random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) ? (float)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { }
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return key != KeyCode.None && Engine.keyDown == key;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Immediate-mode GUI: what a pass draws is listed in Engine.drawn; the host's press and typing
	// reach the next pass.
	public static class GUI
	{
		public static Matrix4x4 matrix;

		public static void Label(Rect position, string text)
		{
			Engine.drawn.Add("label: " + text);
		}

		public static string TextField(Rect position, string text)
		{
			return Engine.Field("field", text);
		}

		public static string TextArea(Rect position, string text)
		{
			return Engine.Field("area", text);
		}

		public static bool Button(Rect position, string text)
		{
			return Engine.Button(text);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Physics
	{
		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			Debug.Log("Physics: " + collider1.name + " and " + collider2.name + " ignore each other");
		}
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;

		// The level loads at the end of the frame, through the host's scene loader.
		public static void LoadLevel(string name)
		{
			Engine.pendingScene = name;
		}
	}

	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser
		{
			get { return Active.localUser; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}
	}

	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out bool value) && value;
		}

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		internal override Component CloneFor(GameObject owner)
		{
			Animator copy = (Animator)base.CloneFor(owner);
			copy.bools = new Dictionary<string, bool>(bools);
			return copy;
		}
	}

	// Moved by its velocity every frame, after FixedUpdate.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
	}

	public class Camera : Behaviour
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("sound: " + clip.name);
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying;

		public void Play(bool withChildren)
		{
			isPlaying = true;
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	// A GET request; a coroutine that yields it resumes once the answer is in.
	public class WWW : CustomYieldInstruction
	{
		private static readonly HttpClient client = new HttpClient();
		private readonly Task task;
		public string text = string.Empty;
		public string error;

		public WWW(string url)
		{
			task = Task.Run(async () =>
			{
				try
				{
					HttpResponseMessage response = await client.GetAsync(url);
					string body = await response.Content.ReadAsStringAsync();
					if (response.IsSuccessStatusCode)
					{
						text = body;
					}
					else
					{
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				catch (Exception e)
				{
					error = e.Message;
				}
			});
		}

		public override bool keepWaiting
		{
			get
			{
				task.Wait();
				return false;
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }

		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }

		void ReportScore(long score, string board, Action<bool> callback);

		void ShowLeaderboardUI();
	}
}
