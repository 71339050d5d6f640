// The host's commands: wait, tap, send, set, show and quit, as a player and the Inspector would do
// them. tap, send and set run one frame after them, as Unity runs frames all the time.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
	const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	// Builds the scene and runs its first frame (Awake, Start); before, if given, runs ahead of it
	// as more Inspector values.
	public static void Start(string strScene, Action before = null)
	{
		Engine.SceneBuilder = Scenes.Build;
		Scenes.Build(strScene);
		if (before != null) before();
		Engine.Step();
	}

	// Runs one command line; false after quit.
	public static bool Command(string strLine)
	{
		string[] s = strLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (s.Length == 0) return true;
		try
		{
			switch (s[0])
			{
				case "wait":
					Engine.Run(ToFloat(s[1]));
					return true;
				case "tap":
					UICamera.lastTouchPosition = s.Length > 3 ? new Vector2(ToFloat(s[2]), ToFloat(s[3])) : new Vector2(0, 0);
					GameObject goTap = GameObject.Find(s[1]);
					if (goTap == null) throw new ArgumentException("no active object " + s[1]);
					BoxCollider bc = goTap.GetComponent<BoxCollider>();
					if (bc != null && !bc.enabled) throw new ArgumentException("collider off on " + s[1]);
					goTap.SendMessage("OnClick");
					break;
				case "send":
					Send(Find(s[1]), s[2], s.Skip(3).ToArray());
					break;
				case "set":
					SetField(Find(s[1]), s[2], string.Join(" ", s.Skip(3)));
					break;
				case "show":
					Show(Find(s[1]));
					return true;
				case "quit":
					Engine.Quit();
					return false;
				default:
					throw new ArgumentException("unknown command " + s[0]);
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			return true;
		}
		Engine.Step();
		return true;
	}

	static GameObject Find(string strName)
	{
		GameObject go = GameObject.Find(strName) ?? Engine.objects.FirstOrDefault(o => o.name == strName);
		if (go == null) throw new ArgumentException("no object " + strName);
		return go;
	}

	static float ToFloat(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// A string as the type asks: string, int, float, bool, or a GameObject by name; null if it can't.
	static object Convert(Type type, string s)
	{
		int i; float f; bool b;
		if (type == typeof(string)) return s;
		if (type == typeof(int)) return int.TryParse(s, out i) ? (object)i : null;
		if (type == typeof(float)) return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? (object)f : null;
		if (type == typeof(bool)) return bool.TryParse(s, out b) ? (object)b : null;
		if (type == typeof(GameObject)) return GameObject.Find(s);
		return null;
	}

	// A button's call: the method with as many parameters as arguments, typed ones first, or else
	// one that takes all the arguments as a string[]. Prints what it returns.
	static void Send(GameObject go, string strMethod, string[] strArgs)
	{
		foreach (Component c in go.GetComponents<Component>())
		{
			var calls = c.GetType().GetMethods(flags).Where(m => m.Name == strMethod).Select(m =>
			{
				var ps = m.GetParameters();
				bool bArray = ps.Length == 1 && ps[0].ParameterType == typeof(string[]);
				object[] args = bArray ? new object[] { strArgs }
					: ps.Length == strArgs.Length ? ps.Select((p, i) => Convert(p.ParameterType, strArgs[i])).ToArray() : null;
				int iRank = bArray ? 1000 : ps.Count(p => p.ParameterType == typeof(string));
				return new { m, args, iRank };
			}).Where(x => x.args != null && x.args.All(a => a != null)).OrderBy(x => x.iRank);
			var call = calls.FirstOrDefault();
			if (call == null) continue;
			object result = call.m.Invoke(c, call.args);
			if (call.m.ReturnType != typeof(void)) Console.WriteLine(strMethod + " => " + Format(result));
			return;
		}
		throw new ArgumentException("no method " + strMethod + " on " + go.name + " for these arguments");
	}

	// An Inspector value: a field of one of the object's components, private ones too.
	public static void SetField(GameObject go, string strField, string strValue)
	{
		foreach (Component c in go.GetComponents<Component>())
			for (Type t = c.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(strField, flags | BindingFlags.DeclaredOnly);
				if (f == null) continue;
				f.SetValue(c, Convert(f.FieldType, strValue));
				return;
			}
		throw new ArgumentException("no field " + strField + " on " + go.name);
	}

	// The active state and place of the object, then the public fields of its components (and the
	// plug-ins' properties, such as fillAmount), data classes one level deep.
	static void Show(GameObject go)
	{
		Console.WriteLine(go.name + (go.activeSelf ? " active" : " inactive") + ", position " + go.transform.position
			+ ", scale " + go.transform.localScale + (go.transform.parent != null ? ", parent " + go.transform.parent.gameObject.name : ""));
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is Transform) continue;
			Console.WriteLine("  " + c.GetType().Name);
			Fields(c, "    ", true);
		}
	}

	static void Fields(object o, string strIndent, bool bDeeper)
	{
		foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.DeclaringType == typeof(Component) || f.DeclaringType == typeof(UnityEngine.Object)) continue;
			object v = f.GetValue(o);
			Console.WriteLine(strIndent + f.Name + " = " + Format(v));
			if (bDeeper && v != null && f.FieldType.IsClass && !(v is UnityEngine.Object) && !(v is string) && !(v is Array) && !(v is Delegate))
				Fields(v, strIndent + "  ", false);
		}
		foreach (PropertyInfo p in o.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
			if (p.CanWrite && p.DeclaringType.Namespace != "UnityEngine") Console.WriteLine(strIndent + p.Name + " = " + Format(p.GetValue(o)));
	}

	static string Format(object v)
	{
		if (v is Component) return ((Component)v) ? ((Component)v).gameObject.name + " (" + v.GetType().Name + ")" : "null";
		if (v is UnityEngine.Object) return ((UnityEngine.Object)v) ? ((UnityEngine.Object)v).name : "null";
		if (v == null) return "null";
		if (v is string) return "\"" + ((string)v).Replace("\n", "\\n") + "\"";
		if (v is Array) return "[" + string.Join(", ", ((Array)v).Cast<object>().Select(Format)) + "]";
		if (v is float) return ((float)v).ToString(CultureInfo.InvariantCulture);
		return v.GetType().IsClass ? v.GetType().Name : v.ToString();
	}
}
