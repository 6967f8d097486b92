/*
 * Tests for CharacteristicsHandler. Before each test, the constructor gives a player handler a
 * characteristic named "Heavy" and a holder handler one named "Light", then runs one frame so both
 * handlers are set up before the test body starts. The tests cover swapping by name and by object,
 * adding and removing, lookups of missing names, and the console listing. The lists of names
 * returned by getCharacsNames show the holder's order after a swap or an add.
 */
using UnityEngine;
using Xunit;
using static Level;

public class HandlerTests : Scene
{
	CharacteristicsHandler _player, _holder;
	AttributeCharac _heavy, _light;

	public HandlerTests()
	{
		_heavy = Weight("Heavy", true);
		_light = Weight("Light", false);
		_player = Handler(new GameObject("player"), _heavy);
		_holder = Handler(new GameObject("holder"), _light);
		// By this frame the player's handler holds an object other than _heavy, as the first test
		// asserts, so tests that need the held object fetch it by name.
		Host.Frame();
	}

	[Fact]
	public void SwapExchangesTheWokenClonesByName()
	{
		ACharacteristic mine = _player.getCharacByName("Heavy");
		// The handler's "Heavy" is a different object from the _heavy passed in.
		Assert.NotSame(_heavy, mine);
		Assert.True(_player.swapCharac(ref _holder, "Heavy", "Light"));
		Assert.Equal(new[] { "Light" }, _player.getCharacsNames());
		// Swapping moves the held object itself: the holder now has the very object the player
		// had, not a new one.
		Assert.Same(mine, _holder.getFirstCharac());
		Assert.Equal(new[] { "Heavy" }, _holder.getCharacsNames());
	}

	[Fact]
	public void AddRefusesATakenNameAndRemoveWorksByNameOrObject()
	{
		// Refused because the name is taken, even though the boolean argument differs from the
		// player's own "Heavy".
		Assert.False(_player.addCharac(Weight("Heavy", false)));
		Assert.True(_player.addCharac(Weight("Fast", false)));
		Assert.True(_player.characExist("Fast"));
		Assert.True(_player.removeCharac("Fast"));
		Assert.False(_player.removeCharac("Fast"));
		// Removal by object uses the handler's own object; _heavy itself is not the one it holds.
		Assert.True(_player.removeCharac(_player.getCharacByName("Heavy")));
		Assert.Null(_player.getFirstCharac());
		Assert.False(_player.characExist("Heavy"));
	}

	[Fact]
	public void LookupsOfAMissingNameLeaveTheRefAndReturnNull()
	{
		ACharacteristic kept = _heavy;
		// On a missing name the ref overload returns false and leaves the ref untouched, so kept
		// still points at _heavy.
		Assert.False(_player.getCharacByName("Light", ref kept));
		Assert.Same(_heavy, kept);
		Assert.Null(_player.getCharacByName("Light"));
	}

	[Fact]
	public void SwapsThatCannotMoveBothWaysReturnFalseAndChangeNothing()
	{
		Assert.False(_player.swapCharac(ref _holder, "Heavy", "Nope"));
		Assert.False(_player.swapCharac(ref _holder, _light, _light));
		CharacteristicsHandler empty = Handler(new GameObject("empty"));
		// An empty handler's getFirstCharac gives null, and a swap with a null side is refused.
		Assert.False(_player.swapCharac(ref empty, _player.getFirstCharac(), empty.getFirstCharac()));
		_holder.addCharac(Weight("Heavy", false));
		// The holder now also has a "Heavy", so moving the player's "Heavy" there would duplicate
		// a name, and the swap is refused.
		Assert.False(_player.swapCharac(ref _holder, "Heavy", "Light"));
		Assert.False(_player.swapCharac(ref _holder, _heavy, _light));
		Assert.Equal(new[] { "Heavy" }, _player.getCharacsNames());
		// The lists are unchanged by every refused swap; the added "Heavy" sits after "Light", in
		// the order it was added.
		Assert.Equal(new[] { "Light", "Heavy" }, _holder.getCharacsNames());
	}

	[Fact]
	public void DebugListLogsEachName()
	{
		_player.addCharac(Weight("Fast", false));
		// The names are logged in the order they were added, one per line; removing "\r" keeps the
		// comparison independent of the platform's newline.
		Assert.Equal("Heavy\nFast\n", Output(_player.debugListCharacs).Replace("\r", ""));
	}
}
