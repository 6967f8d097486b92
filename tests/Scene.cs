using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Level;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and builds what its job needs from the example's level pieces.</summary>
public abstract class Scene
{
	protected Scene()
	{
		Host.Clear();
	}

	/// <summary>Holds these buttons and Axis=value pairs for that many frames.</summary>
	protected static void Run(int frames, params string[] held)
	{
		Program.Hold(held);
		for (int i = 0; i < frames; i++)
			Host.Frame();
	}

	/// <summary>What the action writes to the console.</summary>
	protected static string Output(Action action)
	{
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	/// <summary>Ground whose top is at y -0.5, where a unit box at y 0 stands.</summary>
	protected static void Ground()
	{
		Box("Ground", "ground", 0, -3, 200, 5, false);
	}

	protected static string First(GameObject owner)
	{
		return owner.GetComponent<CharacteristicsHandler>().getFirstCharac().getName();
	}
}
