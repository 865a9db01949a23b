using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the engine stand-in afresh with its own save folder and the example's scenes.
public abstract class SceneTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter();

	protected SceneTest()
	{
		Host.Reset();
		Host.dataPath = Path.Combine(Path.GetTempPath(), "sword-test-" + Guid.NewGuid().ToString("N"));
		Host.Out = log;
		UnityEngine.Random.InitState(7);
		Scenes.Register();
	}

	public void Dispose()
	{
		Host.Out = Console.Out;
		if (Directory.Exists(Host.dataPath)) Directory.Delete(Host.dataPath, true);
	}

	protected static GameObject Find(string path)
	{
		GameObject go = Host.Find(path, true);
		Assert.True(go != null, "no object " + path);
		return go;
	}

	protected static void Tap(string path) { Host.Tap(Find(path)); }
	protected static void Wait(float seconds) { Host.Run(seconds); }
	protected static string Sprite(string path) { Sprite s = Find(path).GetComponent<SpriteRenderer>().sprite; return s == null ? null : s.name; }
	protected static float Alpha(string path) { return Find(path).GetComponent<SpriteRenderer>().color.a; }
	protected static float ScaleX(string path) { return Find(path).transform.localScale.x; }
	protected static bool Active(string path) { return Find(path).activeInHierarchy; }
	protected static bool Collider(string path) { return Find(path).GetComponent<Collider2D>().enabled; }

	// Runs frames until done holds, for at most the given seconds.
	protected static bool Until(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++) Host.Frame();
		return done();
	}

	protected static void Load(string scene)
	{
		Host.Load(scene);
		Wait(0.2f);
	}
}
