// The host program: does Unity's part of loading the two scenes and running frames, one command a line from standard input.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Main ()
	{
		Begin();
		Console.WriteLine(Show());
		string line;
		while((line = Console.ReadLine()) != null)
		{
			Do(line);
			Console.WriteLine(Show());
		}
	}

	public static void Begin ()
	{
		Engine.Begin(Scenes.Menu, Scenes.Board);
		Engine.Frame();
	}

	// click X Y: a click on the 800x550 GUI; click NAME, click TAG N: a click on an object; wait S: S seconds pass.
	public static void Do (string command)
	{
		string[] w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y;
		if(w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], out x))
		{
			for(int i = (int)Math.Round(x / Time.deltaTime); i > 0; i--)Engine.Frame();
			return;
		}
		if(w.Length == 3 && w[0] == "click" && float.TryParse(w[1], out x) && float.TryParse(w[2], out y))Engine.Click(x, y);
		else if(w.Length > 1 && w[0] == "click" && Target(w) is GameObject target)Engine.Click(target);
		else
		{
			Console.WriteLine("commands: click X Y | click NAME | click TAG N | wait S");
			return;
		}
		// the frame that takes the click, then the one that shows what it did
		Engine.Frame();
		Engine.Frame();
	}

	// The object named in click NAME, or the N-th with the tag in click TAG N.
	static GameObject Target (string[] w)
	{
		if(w.Length == 2)return GameObject.Find(w[1]);
		return w.Length == 3 && int.TryParse(w[2], out int n) && n >= 1 ? GameObject.FindGameObjectsWithTag(w[1]).Skip(n - 1).FirstOrDefault() : null;
	}

	// What the screen shows: the GUI of the last frame and, on the board, each active player's fields (0 = at base).
	public static string Show ()
	{
		string text = string.Join("\n", GUI.shown);
		GameObject board = GameObject.Find("game");
		if(board != null)
		{
			int[] players = board.GetComponent<game>().players;
			for(int p = 1; p <= 4; p++)
			{
				if(players[p] > 0)text += "\nP" + p + ": " + string.Join(" ", GameObject.FindGameObjectsWithTag("P" + p).Select(o => o.GetComponent<piece1>().cField));
			}
			text += "\nturn " + game.turn + ", dice " + game.diceNo + ", winner " + game.winner;
		}
		return text;
	}
}
