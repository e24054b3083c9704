// The start: does Unity's part for the game's scripts. Builds the scenes (Scenes.cs), loads scene 0,
// then reads commands from standard input, each standing for what the player's taps would do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// DeclaredOnly makes each lookup see only the members a type itself declares, so callers walk
	/// Hierarchy to reach inherited ones; private and static members are found along with public
	/// ones.
	/// </summary>
	const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

	static readonly Type[] Types = new[] { typeof(GameMaster), typeof(GameObject) }.SelectMany(t => t.Assembly.GetTypes()).ToArray();

	public static void Main()
	{
		Scenes.Register();
		Engine.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// A failing command prints its message and the loop goes on; reflection wraps an
			// exception thrown inside an invoked method, so the inner one is shown when present.
			try { Run(words); }
			catch (Exception e) { Console.WriteLine((e.InnerException ?? e).Message); }
		}
	}

	static void Run(string[] w)
	{
		switch (w[0])
		{
			case "frames": Engine.Frames(int.Parse(w[1])); break;
			case "call": Call(w[1], w[2], w.Skip(3).ToArray()); break;
			case "set": Member(w[1], w[2], w[3]); break;
			case "get": Member(w[1], w[2], null); break;
			// The optional third word is the tag; without it the object gets Unity's default tag.
			case "new": new GameObject(w[1]).tag = w.Length > 2 ? w[2] : "Untagged"; break;
			case "add": Find(w[1]).AddComponent(TypeNamed(w[2])); break;
			case "show": Show(); break;
			default: throw new Exception("unknown command " + w[0] + ": use frames, call, set, get, new, add or show");
		}
	}

	/// <summary> A named object's components (and the object itself), or a type's statics. </summary>
	static IEnumerable<(object target, Type type)> Targets(string name)
	{
		// A name that matches no object is taken as a type name with a null target, so only static
		// members apply; an object yields its components in the order added, Transform first, and
		// then the GameObject itself.
		var go = Engine.Find(name);
		if (go == null) return new[] { ((object)null, TypeNamed(name)) };
		return go.GetComponents<Component>().Select(c => ((object)c, c.GetType())).Append((go, typeof(GameObject)));
	}

	static void Call(string name, string method, string[] args)
	{
		foreach (var (target, type) in Targets(name))
		{
			// Overloads with fewer string parameters are tried first, so with f(int) and f(string)
			// the line "call X f 5" reaches f(int), while "call X f abc" fails to convert and
			// falls through to f(string).
			var candidates = Hierarchy(type).SelectMany(t => t.GetMethods(Any))
				.Where(m => m.Name == method && m.GetParameters().Length == args.Length && m.IsStatic == (target == null))
				.OrderBy(m => m.GetParameters().Count(p => p.ParameterType == typeof(string)));
			foreach (var m in candidates)
			{
				object[] values;
				// A conversion failure only rules out this overload; an exception from Invoke
				// itself is not caught here and goes up to Main.
				try { values = m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray(); }
				catch (Exception) { continue; }
				var result = m.Invoke(target, values);
				if (m.ReturnType != typeof(void)) Console.WriteLine(Text(result));
				return;
			}
		}
		throw new Exception("no method " + method + " taking " + args.Length + " argument(s) on " + name);
	}

	static void Member(string name, string member, string value)
	{
		foreach (var (target, type) in Targets(name))
		{
			// Types are searched from the most derived upward, so a member redeclared in a
			// subclass wins over its base's.
			foreach (var t in Hierarchy(type))
			{
				var field = t.GetField(member, Any);
				var property = t.GetProperty(member, Any);
				if (field == null && property == null) continue;
				var memberType = field != null ? field.FieldType : property.PropertyType;
				// get passes a null value, which prints the member instead of setting it.
				if (value == null) Console.WriteLine(Text(field != null ? field.GetValue(target) : property.GetValue(target)));
				else if (field != null) field.SetValue(target, Convert(value, memberType));
				else property.SetValue(target, Convert(value, memberType));
				return;
			}
		}
		throw new Exception("no member " + member + " on " + name);
	}

	static IEnumerable<Type> Hierarchy(Type type)
	{
		for (var t = type; t != null; t = t.BaseType) yield return t;
	}

	/// <summary> A number, true/false, a word, or an object's name for an object or its component. </summary>
	static object Convert(string value, Type type)
	{
		if (type == typeof(GameObject)) return Find(value);
		// A component parameter takes the name of its object and gets that object's first
		// component of the parameter's type.
		if (typeof(Component).IsAssignableFrom(type)) return Find(value).GetComponent(type) ?? throw new Exception(value + " has no " + type.Name);
		// Invariant culture makes a word like 0.5 parse the same on any locale.
		return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
	}

	static GameObject Find(string name)
	{
		return Engine.Find(name) ?? throw new Exception("no object " + name);
	}

	static Type TypeNamed(string name)
	{
		// false sorts before true, so an exact full-name match comes first, then types outside the
		// UnityEngine namespace, which lets a game type win over an engine type with the same
		// short name.
		return Types.Where(t => t.Name == name || t.FullName == name)
			.OrderBy(t => t.FullName != name).ThenBy(t => t.Namespace != "UnityEngine")
			.FirstOrDefault() ?? throw new Exception("no object or type " + name);
	}

	static string Text(object value)
	{
		if (value is Array array) return string.Join(", ", array.Cast<object>().Select(Text));
		// A destroyed object prints null, and a component prints its object's name, the same name
		// Convert accepts back.
		if (value is Object o) return !o ? "null" : o is Component c ? c.gameObject.name : o.name;
		return value is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : value?.ToString() ?? "null";
	}

	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		foreach (var go in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			var label = go.GetComponent<UnityEngine.UI.Text>();
			Console.WriteLine(label == null ? go.name : go.name + ": " + label.text);
		}
	}
}
