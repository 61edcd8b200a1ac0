// Each job of the game, played through the host's own scenes by frames and clicks; the engine's and game's state is shared, so one test at a time.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Screen points of each seat's right arrow; index 0 is empty so seat numbers 1 to 4 index it
	/// directly, as right[p + 1] does below.
	/// </summary>
	static readonly string[] right = { "", "250 340", "315 160", "670 160", "745 340" };

	// Sets the four seats with the menu's arrows (0 Off, 1 Human, 2 CPU) and clicks Play.
	static void Play (params int[] seats)
	{
		// Begin resets the engine, so each test starts from a freshly loaded menu whatever the
		// last test left behind.
		Host.Begin();
		setup menu = GameObject.Find("setup").GetComponent<setup>();
		int[] now = { menu.p1set, menu.p2set, menu.p3set, menu.p4set };
		for(int p = 0; p < 4; p++)
		{
			// The right arrow moves a seat forward one step through three values, so this counts
			// the clicks needed. For example, going from Human (1) to Off (0) gives (0 - 1 + 3) %
			// 3 = 2 clicks. The + 3 keeps C#'s remainder from going negative.
			for(int n = (seats[p] - now[p] + 3) % 3; n > 0; n--)Host.Do("click " + right[p + 1]);
		}
		// Each click through Host.Do runs two frames, so a level load asked for in the first frame
		// has taken place by the time Play returns.
		Host.Do("click 400 440");
	}

	static piece1 Piece (int player, int n)
	{
		return GameObject.FindGameObjectsWithTag("P" + player)[n - 1].GetComponent<piece1>();
	}

	// Stands a piece of player on a field, having walked road fields.
	static void Put (piece1 piece, int player, int field, int road)
	{
		// The old field is cleared before the new one is set, so the piece ends on one field even
		// when field equals its current one.
		game.f[piece.cField] = 0;
		piece.pMode = 1;
		piece.cField = field;
		piece.road = road;
		game.f[field] = player;
	}

	// The current human player clicks the dice, and it lands on n.
	static void Roll (int n)
	{
		// The dice is clicked first and drop is overwritten afterwards, so the test's value
		// replaces whatever random value the click drew.
		Host.Do("click dice");
		dice.drop = n;
		// At 0.02 seconds a frame, 1.1 seconds rounds to 55 frames.
		Host.Do("wait 1.1");
	}

	[Fact]
	public void MenuArrowsCycleASeatAndTheLabelShowsIt ()
	{
		Host.Begin();
		foreach(string seat in new[] { "CPU", "Off", "Human" })
		{
			Host.Do("click 250 340");
			Assert.Contains("label 70,330,165,40 " + seat, GUI.shown);
		}
		// The left arrow steps backward, from Human to Off and then on to CPU.
		Host.Do("click 40 340");
		Assert.Contains("label 70,330,165,40 Off", GUI.shown);
		Host.Do("click 40 340");
		Assert.Contains("label 70,330,165,40 CPU", GUI.shown);
	}

	[Fact]
	public void PlayStartsWithTheFirstActiveSeatAndNotWithNone ()
	{
		Play(0, 0, 2, 1);
		Assert.NotNull(GameObject.Find("game"));
		Assert.Equal(3, game.turn);
		// With no seat active, Play is expected to leave the board unloaded and stay on the menu.
		Play(0, 0, 0, 0);
		Assert.Null(GameObject.Find("game"));
		Assert.NotNull(GameObject.Find("setup"));
	}

	[Fact]
	public void BoardStartsWithFourPiecesAtTheBasesOfEachActiveSeat ()
	{
		Play(1, 0, 2, 0);
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("P1").Length);
		Assert.Empty(GameObject.FindGameObjectsWithTag("P2"));
		Assert.Equal(GameObject.Find("P3base4").transform.position, Piece(3, 4).transform.position);
		Assert.All(GameObject.FindGameObjectsWithTag("P3"), o => Assert.Equal(0, o.GetComponent<piece1>().cField));
		Assert.Equal(3, game.throwNo);
		Assert.Null(GameObject.Find("setup"));
		Assert.Null(GameObject.Find("winnerScr1"));
	}

	[Fact]
	public void HumanDiceRollsCountsDownAndPassesTheTurn ()
	{
		Play(1, 2, 0, 0);
		Host.Do("click dice");
		Assert.InRange(dice.drop, 1, 6);
		dice.drop = 3;
		// A click while the dice is already counting is expected to leave the forced value alone.
		Host.Do("click dice");
		Assert.Equal(3, dice.drop);
		Host.Do("wait 1.1");
		Assert.Equal(3, game.diceNo);
		Assert.Equal(2, game.throwNo);
		Roll(3);
		Roll(3);
		Assert.Equal(2, game.turn);
		// Seat 2 is CPU, so a click on its turn should not start the count.
		Host.Do("click dice");
		Assert.False(GameObject.Find("dice").GetComponent<dice>().count);
	}

	[Fact]
	public void HumanMovesOutWalksEatsAndGoesHome ()
	{
		Play(1, 1, 0, 0);
		piece1 a = Piece(1, 1), b = Piece(1, 2), d = Piece(1, 3), c = Piece(2, 1);
		Roll(6);
		Host.Do("click P1 1");
		Assert.Equal(new[] { 1, 1, 1, 4 }, new[] { a.cField, game.f[1], game.throwNo, game.gameMode });
		Put(a, 1, 7, 6);
		Put(b, 1, 17, 16);
		Roll(6);
		// A 6 from field 7 would land on the player's own piece at 17, so the piece is expected to
		// stay put.
		Host.Do("click P1 1");
		Assert.Equal(7, a.cField);
		Put(b, 1, 50, 37);
		Put(c, 2, 17, 2);
		// The dice still shows 6, and field 17 now holds an opponent. The move is expected to take
		// the piece to 17, add 6 to its road and send the other piece back to its base.
		Host.Do("click P1 1");
		Host.Do("wait 2");
		Assert.Equal(new[] { 17, 12, 1, 0, 0 }, new[] { a.cField, a.road, game.f[17], c.cField, c.pMode });
		Assert.Equal(GameObject.Find("P2base1").transform.position, c.transform.position);
		Assert.Equal(1, game.turn);
		Put(d, 1, 53, 40);
		Roll(6);
		Host.Do("click P1 3");
		Assert.Equal(53, d.cField);
		Host.Do("click P1 2");
		Host.Do("wait 2");
		Assert.Equal(56, b.cField);
		Assert.Equal(2, b.pMode);
	}

	[Fact]
	public void CPUThrowsAndMovesByItselfPreferringToEat ()
	{
		Play(0, 2, 1, 0);
		piece1 near = Piece(2, 1), far = Piece(2, 2), prey = Piece(3, 1);
		Put(near, 2, 20, 5);
		Put(far, 2, 30, 14);
		Put(prey, 3, 33, 4);
		Host.Do("wait 1.1");
		Assert.True(GameObject.Find("dice").GetComponent<dice>().count);
		dice.drop = 3;
		Host.Do("wait 3");
		Assert.Equal(new[] { 20, 33, 0, 3 }, new[] { near.cField, far.cField, prey.cField, game.turn });
	}

	[Fact]
	public void FourPiecesHomeWinAndTheMainMenuButtonLoadsTheMenu ()
	{
		Play(1, 1, 0, 0);
		for(int n = 1; n <= 4; n++)Put(Piece(2, n), 2, 10 + n, 39 + n);
		Host.Do("wait 0.1");
		Assert.Equal(2, game.winner);
		Assert.NotNull(GameObject.Find("winnerScr2"));
		Assert.Null(GameObject.Find("winnerScr1"));
		Assert.Contains("button 290,500,219,35 mainmenu", GUI.shown);
		// This point lies inside the button 290,500,219,35, which covers x from 290 up to 509 and
		// y from 500 up to 535.
		Host.Do("click 300 510");
		Assert.Null(GameObject.Find("game"));
		Assert.Contains("label 70,330,165,40 Human", GUI.shown);
	}

	[Fact]
	public void MarkersFollowTheTurnAndTheCameraFliesToTheWinner ()
	{
		Play(0, 1, 1, 0);
		Host.Do("wait 3");
		Assert.Equal(new Vector3(27, 0.1f, -27), GameObject.Find("selection").transform.position);
		Assert.InRange(GameObject.Find("campivot").transform.localEulerAngles.y, 88, 92);
		for(int n = 1; n <= 4; n++)Put(Piece(3, n), 3, 24 + n, 39 + n);
		Host.Do("wait 5");
		Transform camera = GameObject.Find("camera").transform, target = GameObject.Find("camtarget3").transform;
		Assert.InRange(Vector3.Distance(camera.position, target.position), 0, 20);
		Vector3 look = camera.rotation * new Vector3(0, 0, 1), toward = target.position - camera.position;
		// The dot product divided by the distance is the cosine of the angle between the camera's
		// forward axis and the direction to the target, provided the forward vector has unit
		// length. A value above 0.95 means that angle is under about 18 degrees.
		Assert.True((look.x * toward.x + look.y * toward.y + look.z * toward.z) / Vector3.Distance(camera.position, target.position) > 0.95f);
	}

	[Fact]
	public void TargetFieldSkipsTheOtherHomeColumnsAndWraps ()
	{
		Play(1, 1, 0, 0);
		Assert.Equal(17, Piece(1, 1).GetTargetField(7, 6));
		Assert.Equal(53, Piece(1, 1).GetTargetField(52, 1));
		// For player 2, field 51 moved 4 is expected to wrap around to field 3.
		Assert.Equal(3, Piece(2, 1).GetTargetField(51, 4));
	}

	[Fact]
	public void ThrowsAreThreeWhileNoPieceIsOnTheTrack ()
	{
		Play(1, 1, 0, 0);
		game board = GameObject.Find("game").GetComponent<game>();
		Piece(1, 1).pMode = 2;
		// With every piece at base or home, three throws are expected to stay in place.
		board.CheckThrowNo(1);
		Assert.Equal(3, game.throwNo);
		Put(Piece(1, 2), 1, 5, 4);
		Piece(2, 1).CheckThrowNo(1);
		Assert.Equal(1, game.throwNo);
	}

	[Fact]
	public void APieceIsPackedAndCannotMoveIntoAFullHomeColumn ()
	{
		Play(1, 1, 0, 0);
		piece1 a = Piece(1, 1), b = Piece(1, 2), c = Piece(1, 3);
		Put(a, 1, 56, 43);
		Put(b, 1, 55, 42);
		Put(c, 1, 53, 40);
		Host.Do("wait 0.1");
		Assert.Equal(new[] { 2, 2, 1 }, new[] { a.pMode, b.pMode, c.pMode });
		Assert.False(c.CanIMove(2, 1));
		Assert.True(c.CanIMove(1, 1));
		Assert.False(c.CanIMove(4, 1));
	}
}
