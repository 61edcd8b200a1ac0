// The two scenes of the game, with the values the Unity editor held: 0 the menu, 1 the board.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Indexed by player 1 to 4, with slot 0 unused: start is the field where a player's pieces
	/// enter, and home is the first field of that player's home column.
	/// </summary>
	static readonly int[] start = { 0, 1, 15, 29, 43 };
	static readonly int[] home = { 0, 53, 11, 25, 39 };
	/// <summary>
	/// Each player's base corner: player 1 at (27, 27), 2 at (27, -27), 3 at (-27, -27) and 4 at
	/// (-27, 27).
	/// </summary>
	static readonly int[] cornerX = { 0, 27, 27, -27, -27 };
	static readonly int[] cornerZ = { 0, 27, -27, -27, 27 };

	public static void Menu ()
	{
		GameObject o = new GameObject("setup");
		o.AddComponent<AudioSource>();
		setup menu = o.AddComponent<setup>();
		menu.pstatus = new string[] { "Off", "Human", "CPU" };
		menu.topcat = 150;
		menu.botcat = 330;
		menu.playpos = 320;
		menu.ludoSkin = new GUISkin();
		menu.title = menu.redpawn = menu.yellowpawn = menu.bluepawn = menu.greepawn = new Texture2D();
		menu.navSound = new AudioClip();
	}

	public static void Board ()
	{
		for(int n = 1; n <= 56; n++)
		{
			GameObject field = new GameObject("field" + n);
			// The tag is the field number as text, so FindGameObjectsWithTag("12") yields field
			// 12.
			field.tag = "" + n;
			field.transform.position = Field(n);
		}
		GameObject g = new GameObject("game");
		g.AddComponent<AudioSource>();
		game board = g.AddComponent<game>();
		board.players = new int[5];
		board.ludoSkin = new GUISkin();
		board.pieceSound = board.diceSound = board.winSound = new AudioClip();
		GameObject pivot = new GameObject("campivot");
		pivot.AddComponent<campivot>().angles = new int[] { 0, 0, 90, 180, 270 };
		GameObject camera = new GameObject("camera");
		camera.transform.position = new Vector3(0, 50, -50);
		camera.transform.parent = pivot.transform;
		cam winnerCam = camera.AddComponent<cam>();
		winnerCam.transArray = new Transform[5];
		winnerCam.dist = 20;
		for(int j = 1; j <= 4; j++)
		{
			string[] bases = new string[5];
			for(int i = 1; i <= 4; i++)
			{
				bases[i] = "P" + j + "base" + i;
				// The offsets i % 2 * 4 - 2 and i / 3 * 4 - 2 give x offsets of 2, -2, 2, -2 and z
				// offsets of -2, -2, 2, 2, which places the four bases in a square of side 4
				// around the corner.
				new GameObject(bases[i]).transform.position = new Vector3(cornerX[j] + (i % 2 * 4 - 2), 0, cornerZ[j] + (i / 3 * 4 - 2));
			}
			// GetField with only a name finds public fields alone, so game must declare p1base to
			// p4base, p1o to p4o and winnerScr1 to winnerScr4 as public. If one is missing,
			// GetField gives null and SetValue throws.
			typeof(game).GetField("p" + j + "base").SetValue(board, bases);
			typeof(game).GetField("p" + j + "o").SetValue(board, Piece(j));
			typeof(game).GetField("winnerScr" + j).SetValue(board, new GameObject("winnerScr" + j));
			GameObject target = new GameObject("camtarget" + j);
			target.transform.position = new Vector3(cornerX[j], 0, cornerZ[j]);
			winnerCam.transArray[j] = target.transform;
		}
		new GameObject("dice").AddComponent<dice>();
		CPU cpu = new GameObject("CPU").AddComponent<CPU>();
		cpu.throwDelay = 1;
		cpu.selectDelay = 1;
		cpu.newPiece = 150;
		cpu.canEat = 200;
		cpu.inHouse = 100;
		cpu.roadValue = 1;
		new GameObject("selection").AddComponent<selection>();
		new GameObject("Ads").AddComponent<Ads>();
	}

	// The 40 track fields stand on a circle in walking order; each home column leads inward from the track field before it.
	static Vector3 Field (int n)
	{
		// Each run of 14 numbers is 10 track fields (steps 0 to 9) and then 4 home fields. The
		// angle grows by pi/20 per track field, so 40 fields go once round the circle. Home fields
		// keep the angle of step 9 while the radius shrinks 16, 12, 8, 4. For example, n = 53
		// gives step 10 in group 3, angle 39 * pi/20 and radius 16.
		int step = (n - 1) % 14;
		float angle = ((n - 1) / 14 * 10 + Math.Min(step, 9)) * MathF.PI / 20;
		float radius = step < 10 ? 20 : 20 - 4 * (step - 9);
		return new Vector3(radius * MathF.Sin(angle), 0, radius * MathF.Cos(angle));
	}

	// The prefab of player j's pieces.
	static GameObject Piece (int j)
	{
		GameObject o = Engine.Prefab("P" + j);
		o.tag = "P" + j;
		piece1 piece = o.AddComponent<piece1>();
		piece.sField = start[j];
		piece.fieldLimit = home[j] + 3;
		piece.homeFields = new int[] { home[j], home[j] + 1, home[j] + 2, home[j] + 3 };
		// The first home fields of the other three players: for j = 4 the indices are 1, 2 and 3,
		// giving fields 53, 11 and 25.
		piece.skipFields = new int[] { home[j % 4 + 1], home[(j + 1) % 4 + 1], home[(j + 2) % 4 + 1] };
		piece.roadLimit = 30;
		piece.roadEnd = 43;
		piece.moveCurve = new AnimationCurve(0, 1, 0);
		return o;
	}
}
