/*
 * Tests for PlayerControl and the player's life and HUD. Each test places players, enemies and
 * boxes from the level helpers, holds inputs through Run, and checks velocity, animator values,
 * characteristics and drawn strings. Most tests stand on the ground from Scene, whose top lets a
 * unit box at y 0 rest. Lifts gives a yes-or-no check on whether a single press of Jump raised the
 * player.
 */
using UnityEngine;
using Xunit;
using static Level;

public class PlayerTests : Scene
{
	public PlayerTests()
	{
		Ground();
	}

	/// <summary>
	/// Holds Jump for one frame, then runs one frame with nothing held, and compares the vertical
	/// velocity with its value before the press; each call is thus one separate press.
	/// </summary>
	static bool Lifts(PlayerControl player)
	{
		float before = player.rigidbody2D.velocity.y;
		Run(1, "Jump");
		Run(1);
		return player.rigidbody2D.velocity.y > before;
	}

	[Fact]
	public void RunSprintAndTurn()
	{
		PlayerControl player = Player(0, Weight("Light", false));
		player.sprint = true;
		Animator animator = player.GetComponent<Animator>();
		Run(2, "Horizontal=0.5");
		// The test expects exact equality after two frames, so horizontal velocity is axis times
		// moveForce rather than a sum over frames; for example, 0.5 × moveForce.
		Assert.Equal(0.5f * player.moveForce, player.rigidbody2D.velocity.x);
		Assert.Equal(0.5f, animator.GetFloat("Speed"));
		// Holding the Sprint axis at -1 with sprint enabled adds sprintForce, giving 0.5 ×
		// (moveForce + sprintForce).
		Run(2, "Horizontal=0.5", "Sprint=-1");
		Assert.Equal(0.5f * (player.moveForce + player.sprintForce), player.rigidbody2D.velocity.x);
		Assert.True(animator.GetBool("RunMod"));
		Run(1, "Horizontal=-1");
		// A negative axis flips localScale.x to -1, and with Sprint no longer held RunMod turns
		// off.
		Assert.Equal(-1, player.transform.localScale.x);
		Assert.False(animator.GetBool("RunMod"));
	}

	[Fact]
	public void JumpThenOneDoubleJumpThenLandAndJumpAgain()
	{
		PlayerControl player = Player(0, Weight("Light", false));
		player.doubleJump = true;
		// Five frames let the player settle before the first jump.
		Run(5);
		Assert.True(Lifts(player));
		Run(2);
		Assert.True(Lifts(player));
		// Second press mid-air lifts thanks to doubleJump, a third does not.
		Assert.False(Lifts(player));
		Run(300);
		// After 300 frames the player has landed, and landing makes a fresh jump possible again.
		Assert.True(player.pGrounded);
		Assert.True(Lifts(player));
	}

	[Fact]
	public void WithoutTheDoubleJumpTraitASecondJumpDoesNotLift()
	{
		PlayerControl player = Player(0, Weight("Light", false));
		Run(5);
		Assert.True(Lifts(player));
		Run(2);
		Assert.False(Lifts(player));
	}

	[Fact]
	public void HoldingActionOnATargetDrawsTheBeamThenSwapsThenCoolsDown()
	{
		PlayerControl player = Player(0, Weight("Heavy", true));
		GameObject enemy = Enemy(3, Weight("Light", false));
		DetectTriggerHolders holders = player.GetComponentInChildren<DetectTriggerHolders>();
		// Thirty frames holding Action on an enemy three units away draw a beam from the player's
		// position but do not swap yet.
		Run(30, "Action");
		Assert.Contains(Host.drawn, d => d.StartsWith("beam (0.00, 0.00) -> "));
		Assert.Equal("Heavy", First(player.gameObject));
		Run(30, "Action");
		// Thirty more frames complete the swap: the player takes "Light", the enemy "Heavy", and
		// with "Light" the player's jump turns on.
		Assert.Equal("Light", First(player.gameObject));
		Assert.Equal("Heavy", First(enemy));
		Assert.True(player.jump);
		Run(30, "Action");
		// A further 30 frames of Action find the swap timer back at its start value and no swap
		// back.
		Assert.Equal(holders.swapTimerValue, holders.swapTimer);
		Assert.Equal("Light", First(player.gameObject));
	}

	[Fact]
	public void ReleasingActionEarlyResetsTheCharge()
	{
		PlayerControl player = Player(0, Weight("Heavy", true));
		// With the action timer lowered to 0.2, twenty frames of Action start the swap countdown
		// but do not finish it.
		player.actionTimerValue = 0.2f;
		Enemy(3, Weight("Light", false));
		DetectTriggerHolders holders = player.GetComponentInChildren<DetectTriggerHolders>();
		Run(20, "Action");
		Assert.True(holders.swapTimer < holders.swapTimerValue);
		Run(20);
		// Releasing resets swapTimer to its full value, with no beam drawn and no swap made.
		Assert.Equal(holders.swapTimerValue, holders.swapTimer);
		Assert.DoesNotContain(Host.drawn, d => d.StartsWith("beam"));
		Assert.Equal("Heavy", First(player.gameObject));
	}

	[Fact]
	public void PressingActionWhileTouchingAHolderSwaps()
	{
		PlayerControl player = Player(0, Weight("Heavy", true));
		GameObject holder = Box("Holder", "characHolder", 1, 0, 1, 1, false);
		Handler(holder, Weight("Light", false));
		Run(3);
		Assert.Equal("Heavy", First(player.gameObject));
		// Touching a box tagged "characHolder", one frame pressing Action and one released is
		// enough to swap with it.
		Run(1, "Action");
		Run(1);
		Assert.Equal("Light", First(player.gameObject));
		Assert.Equal("Heavy", First(holder));
	}

	[Fact]
	public void AwakeAppliesOwnedClonesAndSwapsReapplyThem()
	{
		AttributeCharac heavy = Weight("Heavy", true);
		ColorCharac red = new GameObject("Red").AddComponent<ColorCharac>();
		red.gameObject.AddComponent<SpriteRenderer>();
		red.characName = "Red";
		red.color = Color.red;
		PlayerControl player = Player(0, heavy, red);
		// jump is set true beforehand so the test can see the owned "Heavy" turn it off in the
		// first frame.
		player.jump = true;
		GameObject enemy = Enemy(30, Weight("Light", false));
		Run(1);
		CharacteristicsHandler mine = player.GetComponent<CharacteristicsHandler>(), its = enemy.GetComponent<CharacteristicsHandler>();
		Assert.False(player.jump);
		Assert.False(Lifts(player));
		Assert.Equal(Color.red, player.GetComponent<SpriteRenderer>().color);
		// The colour goes to the owner's sprite; the characteristic's own renderer stays white.
		Assert.Equal(Color.white, red.GetComponent<SpriteRenderer>().color);
		Assert.NotSame(heavy, mine.getFirstCharac());
		Assert.NotNull(enemy.GetComponentInChildren<JumpAttack>());
		// Swaps called directly take effect without a frame: the player gains jump, and the enemy,
		// now "Heavy", drops JumpAttack for a StraightAttack on its DetectTriggerPlayer child.
		mine.swapCharac(ref its, "Heavy", "Light");
		Assert.True(player.jump);
		Assert.Null(enemy.GetComponentInChildren<JumpAttack>());
		Assert.NotNull(enemy.transform.Find("DetectTriggerPlayer").GetComponent<StraightAttack>());
		mine.swapCharac(ref its, "Light", "Heavy");
		// Swapping back reverses both effects.
		Assert.False(player.jump);
		Assert.NotNull(enemy.GetComponentInChildren<JumpAttack>());
		Assert.Null(enemy.GetComponentInChildren<StraightAttack>());
	}

	[Fact]
	public void ChangeFormChangesNothing()
	{
		PlayerControl player = Player(0, new GameObject("Form").AddComponent<ChangeForm>());
		player.jump = true;
		Run(1);
		// A ChangeForm characteristic leaves jump and the sprite colour as they were.
		Assert.True(player.jump);
		Assert.Equal(Color.white, player.GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void AnEnemyTakesALifePerHurtTimeAndZeroReloadsTheLevel()
	{
		// The level builds a ground, a player and a box tagged "enemy" touching it; loading index
		// 0 runs that builder.
		Host.AddLevel("Level", () => { Ground(); Player(0, Weight("Light", false)); Box("Enemy", "enemy", 1, 0, 1, 1, false); });
		Application.LoadLevel(0);
		Run(3);
		PlayerLife life = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerLife>();
		Assert.Equal(2, life.life);
		Run(45);
		Assert.Equal(2, life.life);
		Run(10);
		// Life goes from 3 to 2 within 3 frames and to 1 only between frame 48 and frame 58, so
		// hits are spaced by the hurt time.
		Assert.Equal(1, life.life);
		// Runs until the PlayerLife is destroyed, which reads as false, for at most 100 frames.
		for (int i = 0; i < 100 && life; i++)
			Run(1);
		Assert.True(life == null);
		// The reload builds a new player with life 3.
		Assert.Equal(3, GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerLife>().life);
	}

	[Fact]
	public void FireSparesOnlyAHeavyPlayerAndNegativeLifeNeverReloads()
	{
		PlayerControl heavy = Player(0, Weight("Heavy", true)), light = Player(20, Weight("Light", false));
		PlayerControl negative = Player(40, Weight("Light", false));
		negative.GetComponent<PlayerLife>().life = -1;
		foreach (float x in new[] { 1f, 21f, 41f })
			Box("Fire", "hurtCharacHolder", x, 0, 1, 1, true).AddComponent<Fire>();
		// A level is registered so that a reload would have something to load.
		Host.AddLevel("Level", () => { });
		Run(5);
		Assert.Equal(3, heavy.GetComponent<PlayerLife>().life);
		Assert.Equal(2, light.GetComponent<PlayerLife>().life);
		Assert.Equal(-1, negative.GetComponent<PlayerLife>().life);
		// The player with life -1 still exists after 5 frames, so a negative life does not reload
		// the level.
		Assert.True(negative);
	}

	[Fact]
	public void HudShowsLifeChargeAndFirstCharacteristic()
	{
		Player(0, Weight("Light", false));
		GUISkin skin = new GUISkin();
		// The HUD looks up the custom style named "InvisibleStyle" for the characteristic label.
		skin.customStyles = new[] { new GUIStyle { name = "InvisibleStyle" } };
		new GameObject("Gui").AddComponent<GuiSystem>().HUDskin = skin;
		Run(1);
		Assert.Contains("label \"Life: 3\"", Host.drawn);
		Assert.Contains("label \"ActionTimer: 0%\"", Host.drawn);
		Assert.Contains("label \"Light\" (InvisibleStyle)", Host.drawn);
	}

	[Fact]
	public void HudOfAPlayerWithoutCharacteristicsDrawsNoName()
	{
		Player(0);
		GUISkin skin = new GUISkin();
		skin.customStyles = new[] { new GUIStyle { name = "InvisibleStyle" } };
		new GameObject("Gui").AddComponent<GuiSystem>().HUDskin = skin;
		Run(1);
		// With no characteristic, the attribute label ends empty and no label is drawn in the
		// invisible style.
		Assert.Contains("label \"Current attribute: \"", Host.drawn);
		Assert.DoesNotContain(Host.drawn, d => d.EndsWith("(InvisibleStyle)"));
	}
}
