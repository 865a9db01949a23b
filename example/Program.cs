// The start: does the engine's part. It builds the scenes, loads main and reads commands,
// one a line, from standard input (see README).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		// Saves go under the first argument, or under "save" when no argument is given.
		Host.dataPath = args.Length > 0 ? args[0] : "save";
		Scenes.Register();
		Host.Load("main");
		GameObject held = null;
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			// The split makes at most two parts, so in "tap btn yes" the name "btn yes" stays
			// whole.
			string[] w = line.Trim().Split(' ', 2);
			string arg = w.Length > 1 ? w[1].Trim() : null;
			switch (w[0])
			{
				case "tap": if (arg == null) Host.TapScreen(); else Host.Tap(Host.Find(arg)); break;
				// A successful press remembers its object so that a later bare release lets it go.
				case "press": held = Host.Find(arg ?? ""); if (!Host.Press(held)) held = null; break;
				// When the named object is not found, release falls back to the held one.
				case "release": Host.Release(arg == null ? held : Host.Find(arg) ?? held); held = null; break;
				case "back": Host.Back(); break;
				// With no argument, wait runs 1 second; invariant culture makes "0.5" parse the
				// same on every locale.
				case "wait": Host.Run(float.Parse(arg ?? "1", CultureInfo.InvariantCulture)); break;
				case "show": Console.Write(Host.Show(arg)); break;
				case "prefs": Console.Write(Host.Prefs()); break;
				case "quit": Host.quit = true; break;
				case "": break;
				default: Console.WriteLine("commands: tap [NAME], press NAME, release [NAME], back, wait SECONDS, show [NAME], prefs, quit"); break;
			}
		}
	}
}
