// Test helper: a fresh start of the host, as a new player process would be, with its output caught.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	static StringWriter swOut;

	public static string NewDir() { return Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")); }

	// Starts the scene with fresh engine state and statics; before runs ahead of the first frame.
	public static void Start(string strScene, string strDir = null, Action before = null)
	{
		Engine.Reset(strDir ?? NewDir());
		foreach (Type t in typeof(AppManager).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) f.SetValue(null, null);
		Advertisement.isInitialized = false;
		Advertisement.resultForTest = ShowResult.Finished;
		swOut = new StringWriter();
		Console.SetOut(swOut);
		Host.Start(strScene, before);
	}

	public static void Do(params string[] strLines) { foreach (string s in strLines) Host.Command(s); }

	// The output since the last call.
	public static string Out()
	{
		string s = swOut.ToString();
		swOut.GetStringBuilder().Clear();
		return s;
	}

	public static GameObject Obj(string strName) { return Engine.objects.First(go => go.name == strName); }
	public static T Get<T>(string strName) where T : class { return Obj(strName).GetComponent<T>(); }
	public static object Field(object o, string strField) { return o.GetType().GetField(strField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o); }
}
