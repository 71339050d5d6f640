// Stand-in for the frame step that the Unity engine runs: Awake of new components, Start, Update,
// Invoke, coroutines, OnGUI, deferred destroys and a deferred scene load, on simulated time with a
// fixed step a frame. Not Unity; the host (example/) builds the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static List<GameObject> listObj = new List<GameObject>();
		internal static List<Component> listNew = new List<Component>();
		static List<Component> listAwake = new List<Component>();
		static List<Component> listLive = new List<Component>();
		static List<Coroutine> listCoroutine = new List<Coroutine>();
		internal static List<Tuple<MonoBehaviour, string, float>> listInvoke = new List<Tuple<MonoBehaviour, string, float>>();
		static List<Object> listDestroy = new List<Object>();
		static int iFrame;
		internal static string strLoadLevel;

		// Where PlayerPrefs and temporaryCachePath are kept.
		public static string strDataDir = Environment.GetEnvironmentVariable("UNITY_STANDIN_DATA") ?? Path.Combine(Path.GetTempPath(), "unity-standin");
		// Builds the named scene when a scene load is due.
		public static Action<string> SceneBuilder;

		public static IEnumerable<GameObject> objects { get { return listObj.Where(go => !go.bDestroyed); } }

		// Drops every object and all engine state, as a fresh start of the player does.
		public static void Reset(string strDir)
		{
			foreach (var list in new IList[] { listObj, listNew, listAwake, listLive, listCoroutine, listInvoke, listDestroy }) list.Clear();
			strDataDir = strDir;
			strLoadLevel = null;
			Time.time = 0;
			PlayerPrefs.Reload();
		}

		// Runs frames until the given seconds of simulated time have passed.
		public static void Run(float fSeconds)
		{
			float fEnd = Time.time + fSeconds;
			while (Time.time < fEnd - 0.001f) Step();
		}

		public static void Step()
		{
			iFrame++;
			foreach (Component c in listNew.ToArray())
			{
				if (!c.gameObject.activeInHierarchy || c.bDestroyPending) continue;
				listNew.Remove(c);
				listAwake.Add(c);
				Call(c, "Awake");
			}
			foreach (Component c in listAwake.ToArray())
			{
				if (!Runs(c)) continue;
				listAwake.Remove(c);
				listLive.Add(c);
				Call(c, "Start");
			}
			foreach (Component c in listLive.ToArray()) if (Runs(c)) Call(c, "Update");
			foreach (var inv in listInvoke.ToArray())
			{
				if (Time.time < inv.Item3 - 0.0001f) continue;
				listInvoke.Remove(inv);
				if (Runs(inv.Item1)) FindMethod(inv.Item1.GetType(), inv.Item2, new object[0]).Invoke(inv.Item1, null);
			}
			foreach (Coroutine co in listCoroutine.ToArray())
			{
				if (!Runs(co.owner)) { listCoroutine.Remove(co); continue; }
				if (co.iFrame == iFrame || Time.time < co.fUntil - 0.0001f || (co.cWait != null && !co.cWait.bDone)) continue;
				Advance(co);
				if (co.bDone) listCoroutine.Remove(co);
			}
			foreach (Component c in listLive.ToArray()) if (Runs(c)) Call(c, "OnGUI");
			EndFrame();
			Time.time += Time.deltaTime;
		}

		static void EndFrame()
		{
			while (listDestroy.Count > 0)
			{
				Object o = listDestroy[0];
				listDestroy.RemoveAt(0);
				Component c = o as Component;
				if (c != null)
				{
					if (listAwake.Contains(c) || listLive.Contains(c)) Call(c, "OnDestroy");
					c.gameObject.listComp.Remove(c);
					listNew.Remove(c); listAwake.Remove(c); listLive.Remove(c);
				}
				else listObj.Remove((GameObject)o);
				o.bDestroyed = true;
			}
			if (strLoadLevel == null) return;
			string strScene = strLoadLevel;
			strLoadLevel = null;
			foreach (GameObject go in listObj.ToArray())
				if (go.transform.parent == null && !go.bPersistent) Destroy(go);
			EndFrame();
			Console.WriteLine("scene loaded: " + strScene);
			SceneBuilder(strScene);
		}

		// The player quits: OnApplicationQuit on every component, then PlayerPrefs are saved.
		public static void Quit()
		{
			foreach (Component c in listLive.ToArray()) Call(c, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		internal static void Destroy(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Component c in go.listComp.ToArray()) Destroy(c);
				foreach (Transform t in go.transform.listChild.ToArray()) Destroy(t.gameObject);
			}
			if (o.bDestroyPending) return;
			o.bDestroyPending = true;
			listDestroy.Add(o);
		}

		static bool Runs(Component c)
		{
			return c != null && !c.bDestroyPending && c.gameObject.activeInHierarchy && (!(c is Behaviour) || ((Behaviour)c).enabled);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			Advance(co);
			if (!co.bDone) listCoroutine.Add(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			co.iFrame = iFrame;
			if (!co.routine.MoveNext()) { co.bDone = true; return; }
			object current = co.routine.Current;
			co.fUntil = current is WaitForSeconds ? Time.time + ((WaitForSeconds)current).fSeconds : 0;
			co.cWait = current as Coroutine;
		}

		static Dictionary<Tuple<Type, string>, MethodInfo> dicMessage = new Dictionary<Tuple<Type, string>, MethodInfo>();

		static void Call(Component c, string strMethod)
		{
			var key = Tuple.Create(c.GetType(), strMethod);
			MethodInfo m;
			if (!dicMessage.TryGetValue(key, out m)) dicMessage[key] = m = FindMethod(c.GetType(), strMethod, new object[0]);
			// Unity logs what a script throws and goes on with the frame.
			try { if (m != null) m.Invoke(c, null); }
			catch (TargetInvocationException e) { Console.WriteLine("exception: " + e.InnerException.Message); }
		}

		// A method of the type or its bases, private ones too, whose parameters take the arguments.
		public static MethodInfo FindMethod(Type type, string strMethod, object[] args)
		{
			for (Type t = type; t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(flags | BindingFlags.DeclaredOnly))
				{
					var ps = m.GetParameters();
					if (m.Name == strMethod && ps.Length == args.Length
						&& ps.Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(b => b)) return m;
				}
			return null;
		}
	}
}
