// The start: a console host for the scripts. It registers and loads the level that Level.cs
// builds from the project's own components, then reads lines
// "N Button Axis=value ...", holds those for N frames and prints the last frame as drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.AddLevel("Level", Level.Build);
		Application.LoadLevel(0);
		Host.Frame();
		int frame = 0;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Hold(words.Skip(1));
			for (int n = int.Parse(words[0]); n > 0; n--, frame++)
				Host.Frame();
			Console.WriteLine("frame " + frame + ": " + string.Join(" ", words.Skip(1)));
			foreach (string drawn in Host.drawn)
				Console.WriteLine("  " + drawn);
		}
	}

	/// <summary>From now on holds these buttons and the axes given as Axis=value.</summary>
	public static void Hold(IEnumerable<string> held)
	{
		Host.buttons.Clear();
		Host.axes.Clear();
		foreach (string word in held)
		{
			string[] pair = word.Split('=');
			if (pair.Length == 2)
				Host.axes[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
			else
				Host.buttons.Add(word);
		}
	}
}
