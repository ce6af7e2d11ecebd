// The start: builds a scene by name and reads typed commands, one a line, from standard input.
//   wait S    run S seconds of frames
//   tap X Y   a touch at pixel X,Y (bottom-left origin) for one frame, released the next
//   key NAME  a key press (Escape)
//   load NAME load a scene
//   look      what is on screen now
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.RegisterAll();
		Host.Load(args.Length > 0 ? args[0] : "Menu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			try
			{
				switch (w[0])
				{
					case "wait": Host.Wait(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
					case "tap": Host.Tap(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)); break;
					case "key": Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
					case "load": Host.Load(w[1]); break;
					case "look": Console.Write(Host.Look()); break;
					default: Console.WriteLine("commands: wait S, tap X Y, key NAME, load NAME, look"); break;
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("bad command: " + line);
			}
		}
		// As Unity does when the game quits, the preferences are written out.
		PlayerPrefs.Save();
	}
}
