// Replacement for the iTween library: MoveTo (world position), ScaleTo (localScale) and FadeTo
// (alpha of the sprites of an object and all its children). A tween waits its delay, then moves
// linearly to its target over its time (time 0: at once); when it starts it stops any running
// tween of the same kind on that object. The engine stand-in steps the tweens every frame.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
	public enum EaseType { linear }

	enum Kind { Move, Scale, Fade }

	class Tween
	{
		public GameObject target;
		public Kind kind;
		public Vector3 to;
		public float alpha, delay, time, elapsed;
		public bool running;
		public Vector3 from;
		public SpriteRenderer renderer;
	}

	static List<Tween> tweens = new List<Tween>();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { Add(target, Kind.Move, position, 0, time, 0); }
	public static void MoveTo(GameObject target, Hashtable args) { Add(target, Kind.Move, (Vector3)args["position"], 0, Time(args, "time"), Time(args, "delay")); }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { Add(target, Kind.Scale, scale, 0, time, 0); }
	public static void ScaleTo(GameObject target, Hashtable args) { Add(target, Kind.Scale, (Vector3)args["scale"], 0, Time(args, "time"), Time(args, "delay")); }
	public static void FadeTo(GameObject target, float alpha, float time) { Add(target, Kind.Fade, new Vector3(), alpha, time, 0); }
	public static void FadeTo(GameObject target, Hashtable args) { Add(target, Kind.Fade, new Vector3(), Time(args, "alpha"), Time(args, "time"), Time(args, "delay")); }

	static float Time(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0; }

	static void Add(GameObject target, Kind kind, Vector3 to, float alpha, float time, float delay)
	{
		// A fade is a tween on the object and one on each of its children.
		if (kind == Kind.Fade)
			foreach (Transform child in target.transform) Add(child.gameObject, kind, to, alpha, time, delay);
		if (kind == Kind.Fade && target.GetComponent<SpriteRenderer>() == null) return;
		Tween t = new Tween { target = target, kind = kind, to = to, alpha = alpha, time = time, delay = delay };
		tweens.Add(t);
		if (delay <= 0) Begin(t);
	}

	static void Begin(Tween t)
	{
		tweens.RemoveAll(o => o != t && o.running && o.target == t.target && o.kind == t.kind);
		t.running = true;
		t.elapsed = 0;
		t.from = t.kind == Kind.Move ? t.target.transform.position : t.target.transform.localScale;
		t.renderer = t.target.GetComponent<SpriteRenderer>();
		if (t.kind == Kind.Fade) t.from.x = t.renderer.color.a;
		Apply(t);
	}

	static void Apply(Tween t)
	{
		float k = t.time <= 0 ? 1 : Math.Min(1, t.elapsed / t.time);
		if (t.kind == Kind.Move) t.target.transform.position = t.from + (t.to - t.from) * k;
		if (t.kind == Kind.Scale) t.target.transform.localScale = t.from + (t.to - t.from) * k;
		if (t.kind == Kind.Fade)
		{
			Color c = t.renderer.color;
			c.a = t.from.x + (t.alpha - t.from.x) * k;
			t.renderer.color = c;
		}
		if (k >= 1) tweens.Remove(t);
	}

	internal static void Tick(float dt)
	{
		foreach (Tween t in tweens.ToArray())
		{
			if (!tweens.Contains(t)) continue;
			if (t.target == null) { tweens.Remove(t); continue; }
			t.elapsed += dt;
			if (!t.running && t.elapsed >= t.delay) Begin(t);
			else if (t.running) Apply(t);
		}
	}

	internal static void Clear() { tweens.Clear(); }
}
