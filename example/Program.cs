// The start: a console host for the scripts. It builds one level from the project's own
// components (what a Unity scene holds), registers and loads it, then reads lines
// "N Button Axis=value ...", holds those for N frames and prints the last frame as drawn.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Host.AddLevel("Level", BuildLevel);
		Application.LoadLevel(0);
		Host.Frame();
		int frame = 0;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			Host.buttons.Clear();
			Host.axes.Clear();
			foreach (string word in words.Skip(1))
			{
				string[] pair = word.Split('=');
				if (pair.Length == 2)
					Host.axes[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
				else
					Host.buttons.Add(word);
			}
			for (int n = int.Parse(words[0]); n > 0; n--, frame++)
				Host.Frame();
			Console.WriteLine("frame " + frame + ": " + string.Join(" ", words.Skip(1)));
			foreach (string drawn in Host.drawn)
				Console.WriteLine("  " + drawn);
		}
	}

	/// <summary>Walking right from the player: the enemy, a holder, fire, water, a spike, the elevator pit, the goal.</summary>
	static void BuildLevel()
	{
		GUISkin skin = new GUISkin();
		skin.customStyles = new[] { new GUIStyle { name = "InvisibleStyle" }, new GUIStyle { name = "ButtonStartStyle" } };
		Box("Ground", "ground", 14, -3, 48, 5, false);
		Box("Ground", "ground", 61, -3, 36, 5, false);
		Box("PitFloor", "ground", 40.5f, -4.5f, 5, 1, false);

		AttributeCharac heavy = Weight("Heavy", true), light = Weight("Light", false);
		ColorCharac red = new GameObject("Red").AddComponent<ColorCharac>();
		red.gameObject.AddComponent<SpriteRenderer>();
		red.transform.position = new Vector3(0, -20, 0);
		red.characName = "Red";
		red.color = Color.red;

		GameObject player = Body("Player", "Player", 0, heavy);
		PlayerControl control = player.AddComponent<PlayerControl>();
		control.moveForce = 10;
		control.doubleJump = control.sprint = true;
		player.AddComponent<PlayerLife>();
		Box("GroundCheck", "Untagged", 0, -0.5f, 0.8f, 0.1f, true).transform.parent = player.transform;
		player.transform.Find("GroundCheck").gameObject.AddComponent<GroundCheck>();
		GameObject detectEnemy = Box("DetectEnemy", "Untagged", 0, 0, 1.2f, 1.2f, true);
		detectEnemy.transform.parent = player.transform;
		detectEnemy.AddComponent<DetectEnemy>();
		GameObject holders = Box("DetectTriggerHolders", "Untagged", 0, 0, 8, 4, true);
		holders.transform.parent = player.transform;
		holders.AddComponent<LineRenderer>();
		holders.AddComponent<DetectTriggerHolders>();

		GameObject enemy = Body("Enemy", "enemy", 10, light);
		GameObject detectPlayer = Box("DetectTriggerPlayer", "Untagged", 10, 0, 10, 4, true);
		detectPlayer.transform.parent = enemy.transform;
		detectPlayer.AddComponent<JumpAttack>().jumpDistance = 2;

		Holder(Box("CharacHolder", "characHolder", 15, 0, 1, 1, false), red);
		Holder(Box("Fire", "hurtCharacHolder", 20, 0, 1, 1, true), heavy).AddComponent<Fire>();
		Box("Water", "Untagged", 27, 1, 4, 3, true).AddComponent<Water>();
		GameObject spikeObject = Holder(Box("Spike", "Untagged", 33, 4, 1, 1, false), heavy);
		spikeObject.AddComponent<Rigidbody2D>();
		Spike spike = spikeObject.AddComponent<Spike>();
		spike.heavyRenderer = new Sprite { name = "spike-heavy" };
		spike.lightRenderer = new Sprite { name = "spike-light" };

		GameObject platform = Box("ElevatorPlatform", "ground", 0, 0, 3, 0.5f, false);
		Rigidbody2D platformBody = platform.AddComponent<Rigidbody2D>();
		platformBody.gravityScale = 0;
		platformBody.mass = 10;
		platform.AddComponent<SpriteRenderer>();
		platform.AddComponent<ElevatorPlatform>();
		Host.AddResource("Prefabs/Environment/ElevatorPlatform", platform);
		PlatformsSpawner spawner = new GameObject("PlatformsSpawner").AddComponent<PlatformsSpawner>();
		spawner.transform.position = new Vector3(40.5f, -3, 0);
		spawner.platformType = platform;
		spawner.speed = 50;
		spawner.yLimit = 10;

		Box("Win", "Untagged", 55, 1.5f, 2, 4, true).AddComponent<Win>().HUDskin = skin;
		new GameObject("GuiSystem").AddComponent<GuiSystem>().HUDskin = skin;
		new GameObject("InputsHandler").AddComponent<InputsHandler>();
		Sample("MoveSample", -6).AddComponent<MoveSample>();
		Sample("RotateSample", -4).AddComponent<RotateSample>();
		new GameObject("SampleInfo").AddComponent<SampleInfo>();
	}

	static GameObject Box(string name, string tag, float x, float y, float width, float height, bool trigger)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, 0);
		BoxCollider2D box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return g;
	}

	static GameObject Body(string name, string tag, float x, ACharacteristic charac)
	{
		GameObject g = Holder(Box(name, tag, x, 0, 1, 1, false), charac);
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<Animator>();
		return g;
	}

	static GameObject Holder(GameObject g, ACharacteristic charac)
	{
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<CharacteristicsHandler>().characsList.Add(charac);
		return g;
	}

	static AttributeCharac Weight(string name, bool heavy)
	{
		AttributeCharac charac = new GameObject(name).AddComponent<AttributeCharac>();
		charac.characName = name;
		charac.isHeavy = heavy;
		return charac;
	}

	static GameObject Sample(string name, float x)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, 3, 0);
		g.AddComponent<SpriteRenderer>();
		return g;
	}
}
