// Stand-in for the Unity engine (UnityEngine): the built-in components the game's scripts use.
// Art and sound are engine data: a Sprite or an AudioClip here is a name (and a clip a length).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public int sortingOrder;
	}

	// Plays no sound: a clip counts as playing for its length (always, when looping).
	public class AudioSource : Behaviour
	{
		AudioClip _clip;
		public float volume = 1;
		public bool playOnAwake, loop;
		[NonSerialized] internal bool awoken;
		[NonSerialized] AudioClip playing;
		[NonSerialized] float startedAt;

		public AudioClip clip
		{
			get { return _clip; }
			set { if (value != _clip) playing = null; _clip = value; }
		}
		public void Play() { playing = _clip; startedAt = Host.time; }
		public bool isPlaying { get { return playing != null && (loop || Host.time < startedAt + playing.length); } }
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector3 size = new Vector3(1, 1, 0);
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	// Only gravity: the engine's way to drop things.
	public class Rigidbody2D : Component
	{
		public float gravityScale = 1;
		[NonSerialized] internal float fall;
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return name == state; }
	}

	// The clips are engine data: the host gives each animator its states with AddState.
	public class Animator : Behaviour
	{
		public class State
		{
			public float length;
			public string next;
			public List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();
		}
		public Dictionary<string, State> states = new Dictionary<string, State>();
		public string defaultState;
		public float speed = 1;
		[NonSerialized] string current;
		[NonSerialized] float time;
		[NonSerialized] int fired, plays;

		// Host side: a state of the given length that goes on to next (none: it holds its end),
		// with events as pairs of a time in seconds and a method name.
		public Animator AddState(string name, float length, string next = null, params object[] events)
		{
			State s = new State { length = length, next = next };
			for (int i = 0; i < events.Length; i += 2)
				s.events.Add(new KeyValuePair<float, string>(Convert.ToSingle(events[i]), (string)events[i + 1]));
			states[name] = s;
			if (defaultState == null) defaultState = name;
			return this;
		}

		// Turned back on, it starts again from its default state.
		public override bool enabled
		{
			get { return base.enabled; }
			set { if (value && !base.enabled) current = null; base.enabled = value; }
		}

		public void Play(string state)
		{
			if (state != current) Play(state, -1, 0);
		}
		public void Play(string state, int layer, float normalizedTime)
		{
			State s;
			states.TryGetValue(state, out s);
			current = state;
			time = s == null ? 0 : normalizedTime * s.length;
			fired = s == null ? 0 : s.events.FindAll(e => e.Key < time).Count;
			plays++;
		}
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = current }; }
		internal string stateName { get { return current; } }

		internal void Tick(float dt)
		{
			if (current == null && defaultState != null) Play(defaultState, 0, 0);
			State s;
			if (current == null || !states.TryGetValue(current, out s)) return;
			time += dt * speed;
			int play = plays;
			while (fired < s.events.Count && s.events[fired].Key <= time)
			{
				Host.SendAll(gameObject, s.events[fired++].Value);
				if (play != plays || !enabled) return;
			}
			if (time >= s.length && s.next != null) Play(s.next, 0, 0);
		}
	}
}
