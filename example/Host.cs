/*
 * Starts the host and runs it as a command loop. It takes the server address from the GAME_SERVER
 * environment variable or from --server, and the scene from the other arguments. It points the
 * email and gift-code endpoints at that server, installs Scenes.Load as the engine's scene loader
 * and loads the first scene. Each line from standard input then goes to Execute. Commands that
 * give input run through Frame, which wraps Engine.Run and prints how the counts of active objects
 * by name and the public fields of RamboState changed. Set and Show use reflection to write and
 * print static fields of named classes and members of components on named objects, and Text
 * formats every value printed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using com.evrotra.amazon.email;

/// <summary>
/// The host's part: loads scenes, runs frames and delivers the typed commands, one a line.
/// </summary>
public static class Host
{
	public const string SERVER_VARIABLE = "GAME_SERVER";

	public static void Main(string[] args)
	{
		string server = Environment.GetEnvironmentVariable(SERVER_VARIABLE);
		string scene = "Login";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--server" && i + 1 < args.Length)
			{
				server = args[++i];
			}
			else
			{
				scene = args[i];
			}
		}
		// The command line overrides the environment variable because it is read afterwards; with
		// neither given, the endpoints keep their built-in values.
		if (!string.IsNullOrEmpty(server))
		{
			PointAt(server);
		}
		// The loader has to be installed before the first LoadScene so that the scene is built by
		// Scenes.Load.
		Engine.sceneLoader = Scenes.Load;
		Engine.LoadScene(scene);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Execute(line);
		}
	}

	// Points the email controller and the gift-code check at this server.
	public static void PointAt(string server)
	{
		server = server.TrimEnd('/');
		// Every region entry gets the same URL, so whichever region SELECTED_AWS_REGION picks
		// reaches this server.
		for (int i = 0; i < BaseEmailController.AMAZON_MAIL_SERVICE_URL.Length; i++)
		{
			BaseEmailController.AMAZON_MAIL_SERVICE_URL[i] = server + "/";
		}
		GiftCodeController.checkGiftCodeURL = server + "/default/checkcode/index/product_id/{0}/code/{1}/kenh/{2}";
	}

	public static void Execute(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		// Empty when the command has no argument, so a bare 'show' lists all active objects.
		string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : string.Empty;
		try
		{
			switch (words[0])
			{
			case "scene":
				Engine.LoadScene(rest);
				break;
			case "click":
				// The lookup runs inside the input action, so a missing object is reported through
				// the catch below.
				Frame(() => Find(rest).GetComponent<dfControl>().DoClick());
				break;
			case "key":
				Frame(() => Engine.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), rest));
				break;
			case "type":
				// Sets the text box at once without running a frame, so nothing is diffed; 'type
				// email a b' sets the text to 'a b'.
				Find(words[1]).GetComponent<dfTextbox>().Text = Tail(line, 2);
				break;
			case "press":
				Frame(() => Engine.pressed = rest);
				break;
			case "field":
				Frame(() => { Engine.typedField = int.Parse(words[1]); Engine.typedText = Tail(line, 2); });
				break;
			case "hit":
				// The collider's object is looked up before the frame, so a missing second name
				// fails before any frame runs.
				GameObject other = Find(words[2]);
				Frame(() => Find(words[1]).SendMessage("OnTriggerEnter", other.collider));
				break;
			case "send":
				// The method gets the rest of the line as one string argument, or null when only
				// the object and method are given.
				Frame(() => Find(words[1]).SendMessage(words[2], words.Length > 3 ? Tail(line, 3) : null));
				break;
			case "set":
				// All words but the first and last form the target and the last word is the value,
				// e.g. 'set RamboState.dola 500' sets 'RamboState.dola' to '500'; a value can't
				// contain spaces.
				Set(string.Join(" ", words.Skip(1).Take(words.Length - 2)), words[words.Length - 1]);
				break;
			case "wait":
				// An empty input run for the given seconds; invariant culture makes '0.5' parse
				// the same on every locale.
				Frame(() => { }, float.Parse(rest, CultureInfo.InvariantCulture));
				break;
			case "show":
				Show(rest);
				break;
			case "gui":
				Engine.drawn.ForEach(Console.WriteLine);
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
			}
		}
		catch (Exception e)
		{
			// Any failure, including bad numbers and missing words, is printed and the read loop
			// goes on.
			Console.WriteLine("can't do '" + line + "': " + e.Message);
		}
	}

	private static string Tail(string line, int skip)
	{
		// Splitting into at most skip+1 parts keeps the remainder whole in the last part: 'field 2
		// hello world' with skip 2 gives 'hello world', and too few words give an empty string.
		string[] parts = line.Trim().Split(' ', skip + 1, StringSplitOptions.RemoveEmptyEntries);
		return parts.Length > skip ? parts[skip] : string.Empty;
	}

	private static GameObject Find(string name)
	{
		// GameObject.Find only sees active objects; a null result becomes an exception that names
		// the object.
		return GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
	}

	// Delivers the input, runs the frames, then prints what changed: objects and the game's state.
	private static void Frame(Action input, float seconds = Engine.FRAME)
	{
		string scene = Application.loadedLevelName;
		Dictionary<string, int> before = Objects();
		Dictionary<string, string> state = State();
		Engine.Run(seconds, input);
		// After a scene change every object is new, so the object diff prints only when the scene
		// stayed the same; state changes print either way.
		if (scene == Application.loadedLevelName)
		{
			Dictionary<string, int> after = Objects();
			foreach (string name in before.Keys.Union(after.Keys))
			{
				// A name missing on one side counts as 0, e.g. two Dich11 before and none after
				// prints '- Dich11 x2'; a change of one shows no count.
				int change = after.GetValueOrDefault(name) - before.GetValueOrDefault(name);
				if (change != 0)
				{
					Console.WriteLine((change > 0 ? "+ " : "- ") + name + (Math.Abs(change) > 1 ? " x" + Math.Abs(change) : string.Empty));
				}
			}
		}
		foreach (KeyValuePair<string, string> field in State())
		{
			// Values are compared as their Text strings, and both dictionaries come from the same
			// field list, so every key is in both.
			if (state[field.Key] != field.Value)
			{
				Console.WriteLine("RamboState." + field.Key + ": " + state[field.Key] + " -> " + field.Value);
			}
		}
	}

	private static Dictionary<string, int> Objects()
	{
		return Engine.Active().GroupBy(o => o.name).ToDictionary(g => g.Key, g => g.Count());
	}

	private static Dictionary<string, string> State()
	{
		return typeof(RamboState).GetFields().ToDictionary(f => f.Name, f => Text(f.GetValue(null)));
	}

	private static void Set(string target, string value)
	{
		// Accepts 'Class.field', 'Class.array[i]' or 'Object.Component.member'; a two-part target
		// whose first part names no class falls through to the error.
		string[] parts = target.Split('.');
		if (parts.Length == 2 && TypeNamed(parts[0]) is Type type)
		{
			string field = parts[1].Split('[')[0];
			FieldInfo info = type.GetField(field, BindingFlags.Public | BindingFlags.Static) ?? throw new ArgumentException("no static field " + target);
			if (parts[1].Contains('['))
			{
				Array array = (Array)info.GetValue(null);
				// The text between the brackets is the index: 'scores[3]' splits into 'scores',
				// '3' and an empty part.
				int index = int.Parse(parts[1].Split('[', ']')[1]);
				array.SetValue(Convert(value, array.GetType().GetElementType()), index);
			}
			else
			{
				info.SetValue(null, Convert(value, info.FieldType));
			}
		}
		else if (parts.Length == 3)
		{
			// Takes the first component on the object whose type name matches, so a second
			// component of the same type can't be reached.
			Component component = Find(parts[0]).GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == parts[1]) ?? throw new ArgumentException("no component " + parts[1]);
			MemberInfo member = component.GetType().GetMember(parts[2]).FirstOrDefault() ?? throw new ArgumentException("no member " + parts[2]);
			if (member is FieldInfo f)
			{
				f.SetValue(component, Convert(value, f.FieldType));
			}
			else
			{
				PropertyInfo p = (PropertyInfo)member;
				p.SetValue(component, Convert(value, p.PropertyType));
			}
		}
		else
		{
			throw new ArgumentException("set takes Class.field or Object.Component.member");
		}
		Console.WriteLine(target + " = " + value);
	}

	private static object Convert(string value, Type type)
	{
		// Enums parse by member name; everything else goes through ChangeType with invariant
		// culture, e.g. '0.5' to a float or 'true' to a bool.
		return type.IsEnum ? Enum.Parse(type, value) : System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}

	private static Type TypeNamed(string name)
	{
		// Matches by simple name among top-level types and ignores namespaces, so the first type
		// found with that name wins.
		return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name && !t.IsNested);
	}

	// The active objects; an object's components with their public members; or a class's static fields.
	private static void Show(string name)
	{
		if (name == string.Empty)
		{
			foreach (GameObject o in Engine.Active())
			{
				Console.WriteLine(o.name);
			}
			return;
		}
		// An active object with this name is shown in preference to a class of the same name.
		GameObject found = GameObject.Find(name);
		if (found != null)
		{
			foreach (Component c in found.GetComponents<Component>())
			{
				Console.WriteLine(c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : string.Empty));
				if (c is Transform)
				{
					Console.WriteLine("  position: " + c.transform.position);
					continue;
				}
				foreach (MemberInfo m in Members(c.GetType()))
				{
					Console.WriteLine("  " + m.Name + ": " + Text(m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c)));
				}
			}
			return;
		}
		// 'Class' lists all its public static fields, inherited ones included; 'Class.field'
		// narrows that to one field and prints nothing if there is no such field.
		string[] parts = name.Split('.');
		Type type = TypeNamed(parts[0]) ?? throw new ArgumentException("no active object or class " + name);
		foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).Where(f => parts.Length == 1 || f.Name == parts[1]))
		{
			Console.WriteLine(type.Name + "." + f.Name + ": " + Text(f.GetValue(null)));
		}
	}

	private static IEnumerable<MemberInfo> Members(Type type)
	{
		const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
		// Walks up the base types and stops at MonoBehaviour, Behaviour or Component, so only the
		// game's own public fields and properties are listed; indexers are skipped because they
		// need arguments.
		for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
		{
			foreach (MemberInfo m in t.GetFields(flags).Cast<MemberInfo>().Concat(t.GetProperties(flags).Where(p => p.GetIndexParameters().Length == 0)))
			{
				yield return m;
			}
		}
	}

	private static string Text(object value)
	{
		// Order matters: Unity objects come first, where a destroyed object compares equal to null
		// and prints 'none'; dictionaries come before other collections, which they also are;
		// strings are kept out of the collection case.
		if (value is UnityEngine.Object o)
		{
			return o == null ? "none" : o.name;
		}
		if (value is IDictionary d)
		{
			return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + "=" + d[k])) + "}";
		}
		if (value is IEnumerable e && !(value is string))
		{
			return "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]";
		}
		// Wrappers with a parameterless getValue, such as BoolProfileData, print as the value it
		// returns.
		if (value != null && value.GetType().GetMethod("getValue", Type.EmptyTypes) is MethodInfo get)
		{
			return Text(get.Invoke(value, null));
		}
		// Other types from the game's own assembly print as their public fields, each formatted
		// recursively; delegates and enums fall through to plain ToString.
		if (value != null && value.GetType().Assembly == typeof(RamboState).Assembly && !(value is Delegate) && !value.GetType().IsEnum)
		{
			return "{" + string.Join(", ", value.GetType().GetFields().Select(f => f.Name + "=" + Text(f.GetValue(value)))) + "}";
		}
		return value == null ? "null" : System.Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
