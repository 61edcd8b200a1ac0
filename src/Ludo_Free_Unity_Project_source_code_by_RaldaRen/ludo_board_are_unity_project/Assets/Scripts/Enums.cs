/*
 * Serializable enums naming game phases, piece states, turns and player kinds.
 */
using UnityEngine;

[System.Serializable]
public enum Mode{
	start, setup, move , select , dice, win
}

[System.Serializable]
public enum PieceMode{
	/// <summary>
	/// The @ escapes the C# keyword base.
	/// </summary>
	@base, ingame, pack
}

[System.Serializable]
public enum PlayerTurn{
	P1 =1 , P2 = 2, P3=3, P4=4
}

[System.Serializable]
public enum Player{
	off, human, cpu
}
