using System.Globalization;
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
		Host.buttons.Clear();
		Host.axes.Clear();
		foreach (string h in held)
		{
			string[] pair = h.Split('=');
			if (pair.Length == 2)
				Host.axes[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
			else
				Host.buttons.Add(h);
		}
		for (int i = 0; i < frames; i++)
			Host.Frame();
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
