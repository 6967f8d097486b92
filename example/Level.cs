// The level the example builds, piece by piece, from the project's own components, as a Unity
// scene would hold them; the tests build their scenes from the same pieces.
using UnityEngine;

public static class Level
{
	/// <summary>Walking right from the player: the enemy, a holder, fire, water, a spike, the elevator pit, the goal.</summary>
	public static void Build()
	{
		// One skin serves both Win and GuiSystem below, and each looks up its styles by name
		// through FindStyle, which gives null for a name not in customStyles.
		GUISkin skin = new GUISkin();
		skin.customStyles = new[] { new GUIStyle { name = "InvisibleStyle" }, new GUIStyle { name = "ButtonStartStyle" } };
		// Box positions are centres, so this ground runs from x -10 to 38 with its top at -0.5,
		// where a unit box centred at y 0 rests; the second runs from 43 to 79, which leaves the
		// pit between 38 and 43.
		Box("Ground", "ground", 14, -3, 48, 5, false);
		Box("Ground", "ground", 61, -3, 36, 5, false);
		// The pit floor spans exactly that gap, x 38 to 43, with its top at -4, which is 3.5 below
		// the ground's top.
		Box("PitFloor", "ground", 40.5f, -4.5f, 5, 1, false);

		AttributeCharac heavy = Weight("Heavy", true), light = Weight("Light", false);
		ColorCharac red = new GameObject("Red").AddComponent<ColorCharac>();
		red.gameObject.AddComponent<SpriteRenderer>();
		red.transform.position = new Vector3(0, -20, 0);
		red.characName = "Red";
		red.color = Color.red;

		// PlayerControl is returned so that its fields can be set here, before the first frame
		// runs its Start.
		PlayerControl player = Player(0, heavy);
		player.moveForce = 10;
		player.doubleJump = player.sprint = true;
		// The enemy's 10-wide DetectTriggerPlayer spans x 5 to 15, so at first it does not reach
		// the player's box, which runs from -0.5 to 0.5.
		Enemy(10, light);
		Holder(Box("CharacHolder", "characHolder", 15, 0, 1, 1, false), red);
		Holder(Box("Fire", "hurtCharacHolder", 20, 0, 1, 1, true), heavy).AddComponent<Fire>();
		Box("Water", "Untagged", 27, 1, 4, 3, true).AddComponent<Water>();
		GameObject spikeObject = Holder(Box("Spike", "Untagged", 33, 4, 1, 1, false), heavy);
		spikeObject.AddComponent<Rigidbody2D>();
		Spike spike = spikeObject.AddComponent<Spike>();
		spike.heavyRenderer = new Sprite { name = "spike-heavy" };
		spike.lightRenderer = new Sprite { name = "spike-light" };
		Spawner(40.5f, -3);

		Box("Win", "Untagged", 55, 1.5f, 2, 4, true).AddComponent<Win>().HUDskin = skin;
		new GameObject("GuiSystem").AddComponent<GuiSystem>().HUDskin = skin;
		new GameObject("InputsHandler").AddComponent<InputsHandler>();
		Sample("MoveSample", -6).AddComponent<MoveSample>();
		Sample("RotateSample", -4).AddComponent<RotateSample>();
		new GameObject("SampleInfo").AddComponent<SampleInfo>();
	}

	/// <summary>
	/// The BoxCollider2D is centred on (x, y) and is width by height. x and y stay world
	/// coordinates even when a parent is given, because the parent setter keeps the world position.
	/// </summary>
	public static GameObject Box(string name, string tag, float x, float y, float width, float height, bool trigger, GameObject parent = null)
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

	/// <summary>The player, a unit box, with its GroundCheck, DetectEnemy and DetectTriggerHolders children.</summary>
	public static PlayerControl Player(float x, params ACharacteristic[] characs)
	{
		GameObject player = Holder(Box("Player", "Player", x, 0, 1, 1, false), characs);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Animator>();
		player.AddComponent<PlayerLife>();
		// Each child gets the player's x and a world y. GroundCheck is 0.1 tall at -0.5, so it
		// spans -0.55 to -0.45 and overlaps the ground's top at -0.5 while the player stands.
		Box("GroundCheck", "Untagged", x, -0.5f, 0.8f, 0.1f, true, player).AddComponent<GroundCheck>();
		Box("DetectEnemy", "Untagged", x, 0, 1.2f, 1.2f, true, player).AddComponent<DetectEnemy>();
		// This box reaches 4 units to either side of the player and 2 up and down.
		GameObject holders = Box("DetectTriggerHolders", "Untagged", x, 0, 8, 4, true, player);
		holders.AddComponent<LineRenderer>();
		holders.AddComponent<DetectTriggerHolders>();
		return player.AddComponent<PlayerControl>();
	}

	/// <summary>An enemy whose DetectTriggerPlayer child, reach wide, holds a JumpAttack that leaps within 2.</summary>
	public static GameObject Enemy(float x, ACharacteristic charac, float reach = 10)
	{
		GameObject enemy = Holder(Box("Enemy", "enemy", x, 0, 1, 1, false), charac);
		enemy.AddComponent<Rigidbody2D>();
		enemy.AddComponent<Animator>();
		Box("DetectTriggerPlayer", "Untagged", x, 0, reach, 4, true, enemy).AddComponent<JumpAttack>().jumpDistance = 2;
		return enemy;
	}

	/// <summary>Registers the ElevatorPlatform prefab under Resources and places a spawner using it.</summary>
	public static PlatformsSpawner Spawner(float x, float y)
	{
		// The platform is built at the origin and then taken out of the scene by AddResource, so
		// it serves only as the prefab. gravityScale 0 keeps copies from falling, and mass 10
		// against the player's default of 1 makes the physics step move the player rather than the
		// platform.
		GameObject platform = Box("ElevatorPlatform", "ground", 0, 0, 3, 0.5f, false);
		Rigidbody2D body = platform.AddComponent<Rigidbody2D>();
		body.gravityScale = 0;
		body.mass = 10;
		platform.AddComponent<SpriteRenderer>();
		platform.AddComponent<ElevatorPlatform>();
		Host.AddResource("Prefabs/Environment/ElevatorPlatform", platform);
		PlatformsSpawner spawner = new GameObject("PlatformsSpawner").AddComponent<PlatformsSpawner>();
		spawner.transform.position = new Vector3(x, y, 0);
		spawner.platformType = platform;
		spawner.speed = 50;
		spawner.yLimit = 10;
		return spawner;
	}

	public static CharacteristicsHandler Handler(GameObject owner, params ACharacteristic[] characs)
	{
		CharacteristicsHandler handler = owner.AddComponent<CharacteristicsHandler>();
		handler.characsList.AddRange(characs);
		return handler;
	}

	static GameObject Holder(GameObject g, params ACharacteristic[] characs)
	{
		g.AddComponent<SpriteRenderer>();
		Handler(g, characs);
		return g;
	}

	public static AttributeCharac Weight(string name, bool heavy)
	{
		// Each characteristic is a GameObject of its own in the scene and has no renderer, so it
		// is never drawn.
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
