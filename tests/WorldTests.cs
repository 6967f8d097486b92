/*
 * Tests for the level's world pieces: enemy attacks, water, spikes, the elevator platform spawner,
 * the win trigger, the Escape reload, the iTween samples and small helpers. Each test builds
 * objects through the level helpers, runs frames, and checks positions, animator flags, drawn
 * strings or thrown exceptions. Tests that need a second setup call Host.Clear in the middle to
 * start over from an empty scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Level;

public class WorldTests : Scene
{
	[Fact]
	public void JumpAttackChasesLeapsAndTurnsOnce()
	{
		Ground();
		Player(25, Weight("Light", false));
		GameObject enemy = Enemy(0, Weight("Light", false), 60);
		// A jump distance of 50 puts the player at x 25 in range, so within 10 frames the enemy
		// faces -1 and is mid-leap: right of 0.5 and above 2.
		enemy.GetComponentInChildren<JumpAttack>().jumpDistance = 50;
		Run(10);
		Assert.Equal(-1, enemy.transform.localScale.x);
		Assert.True(enemy.transform.position.x > 0.5f);
		Assert.True(enemy.transform.position.y > 2);
	}

	[Fact]
	public void JumpAttackWithJumpOffAndStraightAttackStayOnTheGround()
	{
		Ground();
		PlayerControl player = Player(5, Weight("Light", false));
		GameObject leaper = Enemy(0, Weight("Light", false));
		JumpAttack attack = leaper.GetComponentInChildren<JumpAttack>();
		attack.jumpDistance = 50;
		// With jumping off, the "Light" enemy stays at y 0 to two decimals, while the "Heavy"
		// enemy at x 10 walks toward the player at x 5 with Follow set.
		attack.setJump(false);
		GameObject chaser = Enemy(10, Weight("Heavy", true));
		Run(10);
		Assert.Equal(0, leaper.transform.position.y, 2);
		Assert.Equal(0, chaser.transform.position.y, 2);
		Assert.True(chaser.transform.position.x < 10);
		Assert.True(chaser.GetComponent<Animator>().GetBool("Follow"));
		// Moving the player 100 units away clears Follow within two frames.
		player.transform.position = new Vector3(100, 0, 0);
		Run(2);
		Assert.False(chaser.GetComponent<Animator>().GetBool("Follow"));
	}

	[Fact]
	public void WaterLiftsLightAndLetsHeavySink()
	{
		// There is no ground here: within 20 frames the water trigger raises the "Light" enemy
		// above 0.1 and lets the "Heavy" one sink below -0.1.
		Box("Water", "Untagged", 0, 0, 20, 10, true).AddComponent<Water>();
		GameObject light = Enemy(-5, Weight("Light", false)), heavy = Enemy(5, Weight("Heavy", true));
		Run(20);
		Assert.True(light.transform.position.y > 0.1f);
		Assert.True(heavy.transform.position.y < -0.1f);
	}

	/// <summary>
	/// A box at height 5 with a body and a renderer; a handler is added only when characteristics
	/// are given, and the two named sprites let a test read which one the spike picked.
	/// </summary>
	static Spike Spike(float x, params ACharacteristic[] characs)
	{
		GameObject g = Box("Spike", "Untagged", x, 5, 1, 1, false);
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<SpriteRenderer>();
		if (characs.Length > 0)
			Handler(g, characs);
		Spike spike = g.AddComponent<Spike>();
		spike.heavyRenderer = new Sprite { name = "heavy" };
		spike.lightRenderer = new Sprite { name = "light" };
		return spike;
	}

	[Fact]
	public void HeavySpikeHoldsAndLightSpikeFalls()
	{
		Spike heavy = Spike(0, Weight("Heavy", true)), light = Spike(5, Weight("Light", false));
		Run(20);
		Assert.Equal("heavy", heavy.GetComponent<SpriteRenderer>().sprite.name);
		// The "Heavy" spike stays at y 5 to one decimal and shows the "heavy" sprite; the "Light"
		// one falls below 4.5.
		Assert.Equal(5, heavy.transform.position.y, 1);
		Assert.Equal("light", light.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(light.transform.position.y < 4.5f);
	}

	[Fact]
	public void SpikeWithoutHandlerOrCharacteristicThrows()
	{
		Spike(0);
		// A spike with no handler throws SpikeException on its first frame.
		Assert.Throws<Spike.SpikeException>(() => Run(1));
		Host.Clear();
		// An empty array adds no handler in the helper, so one with no characteristics is added by
		// hand; that throws too.
		Spike(0, new ACharacteristic[0]).gameObject.AddComponent<CharacteristicsHandler>();
		Assert.Throws<Spike.SpikeException>(() => Run(1));
	}

	static string[] Platforms()
	{
		// Only clones of the platform prefab are counted among the drawn sprites.
		return Host.drawn.Where(d => d.StartsWith("sprite ElevatorPlatform(Clone)")).ToArray();
	}

	[Fact]
	public void SpawnerRaisesPlatformsWithinItsLimitAndDestroysThemAboveIt()
	{
		Spawner(0, -3).limitSpawn = 2;
		Run(1);
		// The first frame draws one white platform at the spawner's position, (0.00, -3.00).
		Assert.Equal(new[] { "sprite ElevatorPlatform(Clone) (0.00, -3.00) RGBA(1.00, 1.00, 1.00, 1.00) -" }, Platforms());
		ElevatorPlatform first = (ElevatorPlatform)UnityEngine.Object.FindObjectOfType(typeof(ElevatorPlatform));
		Run(30);
		Assert.Single(Platforms());
		Assert.True(first.transform.position.y > -3);
		Run(30);
		// By frame 61 the first platform has risen and a second exists; at frame 101 there are
		// still two.
		Assert.Equal(2, Platforms().Length);
		Run(40);
		Assert.Equal(2, Platforms().Length);
		Run(20);
		// By frame 121 the first platform is destroyed and at most two remain, with limitSpawn set
		// to 2.
		Assert.True(first == null);
		Assert.True(Platforms().Length <= 2);
	}

	[Fact]
	public void HeavyPlayerStopsAPlatformUntilLeavingAndLightRidesIt()
	{
		Spawner(0, -3).limitSpawn = 2;
		PlayerControl heavy = Player(0, Weight("Heavy", true));
		// The player is placed one unit above the spawner so that the first platform rises into
		// it.
		heavy.transform.position = new Vector3(0, -2, 0);
		Run(30);
		ElevatorPlatform platform = (ElevatorPlatform)UnityEngine.Object.FindObjectOfType(typeof(ElevatorPlatform));
		float stopped = platform.transform.position.y;
		Run(20);
		Assert.False(platform.canMove);
		// While the "Heavy" player stands on it, the platform has canMove false and its height
		// does not change across 20 frames.
		Assert.Equal(stopped, platform.transform.position.y);
		heavy.transform.position = new Vector3(20, 0, 0);
		Run(5);
		// Within 5 frames of the player moving 20 units away the platform moves again.
		Assert.True(platform.canMove);
		Assert.True(platform.transform.position.y > stopped);

		Host.Clear();
		Spawner(0, -3).limitSpawn = 2;
		PlayerControl light = Player(0, Weight("Light", false));
		light.transform.position = new Vector3(0, -2, 0);
		Run(20);
		float riding = light.transform.position.y;
		Run(20);
		// A "Light" player is carried: more than 0.3 higher after another 20 frames.
		Assert.True(light.transform.position.y > riding + 0.3f);
	}

	[Fact]
	public void SpawnerWithoutAnElevatorPlatformTypeThrows()
	{
		new GameObject("Spawner").AddComponent<PlatformsSpawner>();
		// A spawner with no platform type throws on its first frame, and so does one whose type
		// lacks an ElevatorPlatform.
		Assert.Throws<PlatformsSpawner.PlatformTypeErrorException>(() => Run(1));
		Host.Clear();
		new GameObject("Spawner").AddComponent<PlatformsSpawner>().platformType = new GameObject("Rock");
		Assert.Throws<PlatformsSpawner.PlatformTypeErrorException>(() => Run(1));
	}

	[Fact]
	public void PlayerEnteringWinShowsTheMessageAndStopsTime()
	{
		Ground();
		PlayerControl player = Player(0, Weight("Light", false));
		GUISkin skin = new GUISkin();
		skin.customStyles = new[] { new GUIStyle { name = "ButtonStartStyle" } };
		Box("Win", "Untagged", 5, 1, 2, 4, true).AddComponent<Win>().HUDskin = skin;
		Run(10);
		// At x 0 the player is outside the win trigger, so no message is drawn.
		Assert.DoesNotContain("label \"YOU WIN.\" (ButtonStartStyle)", Host.drawn);
		player.transform.position = new Vector3(5, 0, 0);
		Run(2);
		Assert.Contains("label \"YOU WIN.\" (ButtonStartStyle)", Host.drawn);
		// Two frames after entering the trigger, "YOU WIN." is drawn and time is stopped with
		// timeScale 0.
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void EscapeReloadsTheCurrentLevel()
	{
		Host.AddLevel("Menu", () => { });
		Host.AddLevel("Level", () => new GameObject("Inputs").AddComponent<InputsHandler>());
		Application.LoadLevel("Level");
		Run(2);
		InputsHandler first = InputsHandler.instance;
		Run(1, "Escape");
		// One frame holding Escape, then one released: the old handler is destroyed and the same
		// level, not "Menu", is loaded again, with a fresh handler from its builder.
		Run(1);
		Assert.True(first == null);
		Assert.Equal("Level", Application.loadedLevelName);
		Assert.Equal("Inputs", InputsHandler.instance.name);
	}

	[Fact]
	public void ITweenSamplesSwingBackAndForthAndTheInfoOpensItsPage()
	{
		MoveSample move = new GameObject("Move").AddComponent<MoveSample>();
		RotateSample rotate = new GameObject("Rotate").AddComponent<RotateSample>();
		new GameObject("Info").AddComponent<SampleInfo>();
		Run(57);
		// After 57 frames the move sample is near x 2; after 107 it is back near 0, while the
		// rotate sample has passed about 90 degrees on x and come back near 0.
		Assert.Equal(2, move.transform.position.x, 1);
		Run(16);
		Assert.InRange(rotate.transform.eulerAngles.x, 88, 92);
		Run(34);
		Assert.Equal(0, move.transform.position.x, 1);
		Run(16);
		Assert.InRange(rotate.transform.eulerAngles.x, -2, 2);
		Assert.Contains(Host.drawn, d => d.StartsWith("label \"iTween works with C#"));
		Assert.Contains("button \"http://itween.pixelplacement.com\"", Host.drawn);
		// An unclicked frame prints nothing; once Host.click names the button's text, the next
		// frame prints OpenURL with that address.
		Assert.Equal("", Output(() => Run(1)));
		Host.click = "http://itween.pixelplacement.com";
		Assert.Equal("OpenURL http://itween.pixelplacement.com\n", Output(() => Run(1)).Replace("\r", ""));
	}

	[Fact]
	public void HelpersCopyFieldsSeeTheCameraAndSetSortingLayers()
	{
		Water from = new GameObject("A").AddComponent<Water>(), to = new GameObject("B").AddComponent<Water>();
		from.waterForce = 7;
		ComponentHelper.CopyComponent(from, to.gameObject);
		// CopyComponent carries the field value across to the other Water.
		Assert.Equal(7, to.waterForce);

		Camera cam = new GameObject("Camera").AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		Renderer near = Box("Near", "Untagged", 6, 4, 1, 1, false).AddComponent<SpriteRenderer>();
		Renderer far = Box("Far", "Untagged", 8, 0, 1, 1, false).AddComponent<SpriteRenderer>();
		// From a camera at z -10, the box at (6, 4) counts as visible and the one at (8, 0) does
		// not.
		Assert.True(near.isVisibleFrom(cam));
		Assert.False(far.isVisibleFrom(cam));

		GameObject sparks = new GameObject("Sparks");
		sparks.AddComponent<ParticleSystem>();
		Renderer sparksRenderer = sparks.AddComponent<Renderer>();
		sparks.AddComponent<SetRendererSortingLayers>().sortingParticlesLayerName = "Front";
		PlayerControl player = Player(0);
		Run(1);
		Assert.Equal("Front", sparksRenderer.sortingLayerName);
		// After one frame the particle renderer is on the "Front" layer, and the player's
		// LineRenderer child is on "LineRenderer".
		Assert.Equal("LineRenderer", player.GetComponentInChildren<LineRenderer>().sortingLayerName);
	}

	[Fact]
	public void SingletonFindsTheOneInTheSceneOrMakesOne()
	{
		// With no handler in the scene, reading instance makes one, named after the singleton
		// type; after Clear, an instance placed in the scene is the one returned.
		Assert.Equal("_SingletonBehaviour_<InputsHandler>", InputsHandler.instance.name);
		Host.Clear();
		InputsHandler placed = new GameObject("Inputs").AddComponent<InputsHandler>();
		Assert.Same(placed, InputsHandler.instance);
	}
}
