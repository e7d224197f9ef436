using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh run of the game with its own data folder.
public abstract class GameTest : IDisposable
{
	readonly string dir = Path.Combine(Path.GetTempPath(), "gametest-" + Guid.NewGuid().ToString("N"));

	protected GameTest() { Restart(); }

	public void Dispose()
	{
		Engine.Reset();
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
	}

	// A restart: engine and every static of the game and plug-ins reset, the data folder kept.
	protected void Restart()
	{
		Engine.Reset();
		Engine.Out = TextWriter.Null;
		Engine.DataPath = dir;
		foreach (Type t in typeof(ConstInstance).Assembly.GetTypes().Concat(typeof(StoreKitBinding).Assembly.GetTypes()))
		{
			if (t.Namespace == "UnityEngine" || t.ContainsGenericParameters) continue;
			FieldInfo[] fs = t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.Where(f => !f.IsInitOnly && !f.IsLiteral).ToArray();
			if (fs.Length == 0) continue;
			foreach (FieldInfo f in fs) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer != null) Rerun(t.TypeInitializer);
		}
	}

	// TypeInitializer.Invoke does nothing once a type is initialised on .NET 10, so the initializer is called directly.
	static void Rerun(ConstructorInfo cctor)
	{
		DynamicMethod dm = new DynamicMethod("rerun", null, Type.EmptyTypes, cctor.Module, true);
		ILGenerator il = dm.GetILGenerator();
		il.Emit(OpCodes.Call, cctor);
		il.Emit(OpCodes.Ret);
		((Action)dm.CreateDelegate(typeof(Action)))();
	}

	protected static void Frames(int n) { for (int i = 0; i < n; i++) Engine.Frame(); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static T Get<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
	protected static bool Printed(string line) { return Engine.Printed.Contains(line); }
	protected static int Count(string start) { return Engine.Printed.Count(l => l.StartsWith(start)); }

	// A tap at the centre of the element: the press frame and the release frame.
	protected static void Tap(GUIElement e)
	{
		Rect r = e.GetScreenRect();
		Engine.Tap(new Vector2(r.x + r.width / 2, r.y + r.height / 2));
		Frames(2);
	}
	protected static void Tap(string name) { Tap(Find(name).guiTexture); }
	protected static void Key(KeyCode key) { Engine.PressKey(key); Engine.Frame(); }

	// The first scene up to the menu's first Update.
	protected static MainMenuHandler Menu()
	{
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		Frames(4);
		return Get<MainMenuHandler>();
	}

	// The store as the menu's Remove ads opens it.
	protected static ProductMain Store()
	{
		Menu();
		Tap("RemoveAds");
		Frames(2);
		return Get<ProductMain>();
	}
	protected static ProductData Product(ProductMain pm, int i) { return pm.productObject[i].GetComponent<ProductData>(); }

	// A scene of the test's own objects; their Awake runs once the builder returns.
	protected static void Build(Action build)
	{
		Engine.RegisterScene("Test", build);
		Application.LoadLevel("Test");
		Engine.Frame();
	}
}

// A paid store (tests only): records the purchase, reports it bought on a later frame and counts it.
class PaidStore : StoreKitStore
{
	readonly List<string> bought = new List<string>();
	public override void purchase(string id) { bought.Add(id); Engine.Later(() => StoreKitManager.purchaseSucceeded(id)); }
	public override int quantity(string id) { return bought.Contains(id) ? 1 : 0; }
}

// An unpaid store that never answers.
class QuietStore : StoreKitStore
{
	public override void purchase(string id) { }
}
