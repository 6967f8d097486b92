using System.Globalization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and builds what its job needs, as a scene would.</summary>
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

	protected static GameObject Box(string name, string tag, float x, float y, float width, float height, bool trigger, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, 0);
		g.transform.parent = parent == null ? null : parent.transform;
		BoxCollider2D box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return g;
	}

	/// <summary>Ground whose top is at y -0.5, where a unit box at y 0 stands.</summary>
	protected static void Ground()
	{
		Box("Ground", "ground", 0, -3, 200, 5, false);
	}

	protected static PlayerControl Player(float x, params ACharacteristic[] characs)
	{
		GameObject player = Box("Player", "Player", x, 0, 1, 1, false);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<SpriteRenderer>();
		player.AddComponent<Animator>();
		player.AddComponent<PlayerLife>();
		Handler(player, characs);
		Box("GroundCheck", "Untagged", x, -0.5f, 0.8f, 0.1f, true, player).AddComponent<GroundCheck>();
		Box("DetectEnemy", "Untagged", x, 0, 1.2f, 1.2f, true, player).AddComponent<DetectEnemy>();
		GameObject holders = Box("DetectTriggerHolders", "Untagged", x, 0, 8, 4, true, player);
		holders.AddComponent<LineRenderer>();
		holders.AddComponent<DetectTriggerHolders>();
		return player.AddComponent<PlayerControl>();
	}

	/// <summary>An enemy whose DetectTriggerPlayer child, reach wide, holds a JumpAttack that leaps within 2.</summary>
	protected static GameObject Enemy(float x, ACharacteristic charac, float reach = 10)
	{
		GameObject enemy = Box("Enemy", "enemy", x, 0, 1, 1, false);
		enemy.AddComponent<Rigidbody2D>();
		enemy.AddComponent<Animator>();
		Handler(enemy, charac);
		Box("DetectTriggerPlayer", "Untagged", x, 0, reach, 4, true, enemy).AddComponent<JumpAttack>().jumpDistance = 2;
		return enemy;
	}

	protected static AttributeCharac Weight(string name, bool heavy)
	{
		AttributeCharac charac = new GameObject(name).AddComponent<AttributeCharac>();
		charac.characName = name;
		charac.isHeavy = heavy;
		return charac;
	}

	protected static CharacteristicsHandler Handler(GameObject owner, params ACharacteristic[] characs)
	{
		CharacteristicsHandler handler = owner.AddComponent<CharacteristicsHandler>();
		handler.characsList.AddRange(characs);
		return handler;
	}

	protected static string First(GameObject owner)
	{
		return owner.GetComponent<CharacteristicsHandler>().getFirstCharac().getName();
	}
}
