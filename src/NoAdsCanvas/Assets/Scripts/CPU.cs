/*
 * Plays the turns of seats set to computer. Each frame it checks the shared game state, waits a
 * set delay, then throws the die, and later picks a piece. The throw goes through dice.CPUDice.
 * The die script then switches the game to select mode and clears isSelect, which lets the select
 * branch here run. SelectPiece scores the current player's four pieces with GetPieceScore and
 * clicks the best one. The isThrow and isSelect flags stop a phase from repeating until the die or
 * game script clears them.
 */
using UnityEngine;

public class CPU : MonoBehaviour
{
	public game gameScript;
	public dice diceScript;
	/// <summary>
	/// Seconds waited so far. The throw and select delays share it, and it is set back to 0
	/// whenever either fires.
	/// </summary>
	public float counter;
	public float throwDelay;
	public float selectDelay;
	public bool isThrow;
	public bool isSelect;
	/// <summary>
	/// Score weights used by GetPieceScore.
	/// </summary>
	public int newPiece;
	public int canEat;
	public int inHouse;
	public int roadValue;

	public void  Start (){
		gameScript = GameObject.Find("game").GetComponent<game>();
		diceScript = GameObject.Find("dice").GetComponent<dice>();
	}

	public void  Update (){
		if(game.gameMode == (int)Mode.dice && game.winner == 0 && gameScript.players[game.turn] == (int)Player.cpu && isThrow == false){
			if(counter < throwDelay){
				counter += Time.deltaTime;
			}
			else{
				counter = 0;
				diceScript.CPUDice();
				isThrow = true;
			}
		}

		if(game.gameMode == (int)Mode.select && gameScript.players[game.turn] == (int)Player.cpu && isSelect == false)
		{
			if(counter < selectDelay){
				counter += Time.deltaTime;
			}
			else{
				counter = 0;
				SelectPiece();
				isSelect = true;
			}
		}
	}

	public void  SelectPiece (){
		int[] score = new int[4];
		int i;
		int tempScore;
		int highScore = 0;
		int piece = 0;

		if(game.turn == 1){
			if(gameScript.players[1] == (int)Player.cpu){
				for(i = 0; i < 4; i++){
					score[i] = GetPieceScore(gameScript.p1pieces[i]);
				}
				// Keeps the highest score. The strict > keeps the lowest index on a tie, and if
				// every score is 0, piece 0 is still clicked.
				for(i = 0; i < 4; i++){
					tempScore = score[i];
					if(tempScore > highScore){
						highScore = tempScore;
						piece = i;
					}
				}
				isSelect = true;
				gameScript.p1pieces[piece].GetComponent<piece1>().Click(1);
			}
		}
		else if(game.turn == 2){
			if(gameScript.players[2] == (int)Player.cpu){
				for(i = 0; i < 4; i++){
					score[i] = GetPieceScore(gameScript.p2pieces[i]);
				}
				for(i = 0; i < 4; i++){
					tempScore = score[i];
					if(tempScore > highScore){
						highScore = tempScore;
						piece = i;
					}
				}
				isSelect = true;
				gameScript.p2pieces[piece].GetComponent<piece1>().Click(2);
			}
		}
		else if(game.turn == 3){
			if(gameScript.players[3] == (int)Player.cpu){
				for(i = 0; i < 4; i++){
					score[i] = GetPieceScore(gameScript.p3pieces[i]);
				}
				for(i = 0; i < 4; i++){
					tempScore = score[i];
					if(tempScore > highScore){
						highScore = tempScore;
						piece = i;
					}
				}
				isSelect = true;
				gameScript.p3pieces[piece].GetComponent<piece1>().Click(3);
			}
		}
		else if(game.turn == 4){
			if(gameScript.players[4] == (int)Player.cpu){
				for(i = 0; i < 4; i++){
					score[i] = GetPieceScore(gameScript.p4pieces[i]);
				}
				for(i = 0; i < 4; i++){
					tempScore = score[i];
					if(tempScore > highScore){
						highScore = tempScore;
						piece = i;
					}
				}
				isSelect = true;
				gameScript.p4pieces[piece].GetComponent<piece1>().Click(4);
			}
		}
	}
	
	/// <summary>
	/// Ranks one piece for the current roll, where 0 means it cannot be played. A base piece on a 6
	/// scores newPiece, unless its start field already holds one of the current player's pieces. A
	/// piece in play that can move scores 100 plus canEat, inHouse and road times roadValue. For
	/// example, road 10, roadValue 2 and a capture worth 50 give 100 + 50 + 20 = 170.
	/// </summary>
	public int GetPieceScore(GameObject pieceObject)
	{
		int myScore = 0;
		int pMode;
		piece1 pScript = pieceObject.GetComponent<piece1>();
		bool move;
		bool eat;
		bool isHouse;
		int field;
		int nextField;
	
		pMode = pScript.pMode;
		
		if(pMode == (int)PieceMode.pack){ return 0;}
		
		else if(pMode == (int)PieceMode.@base && game.diceNo == 6){
			nextField = pScript.sField;
			if(game.f[nextField] != game.turn){
				myScore += newPiece;
			}
			else{
				return 0;
			}
		}
		
		else if(pMode == (int)PieceMode.@base && game.diceNo != 6){ return 0;}
		
		if(pMode == (int)PieceMode.ingame){	
			move = pScript.CanCPUMove();
			if(move == true){
				myScore += 100;
				eat = pScript.CanCPUEat();
				if(eat == true){
					myScore += canEat;
				}
				isHouse = pScript.IsCPUHouse();
				if(isHouse == true){
					myScore += inHouse;
				}
				field = pScript.road;
				myScore += field * roadValue;
			}
			else{
				return 0; 
			}
		}
		return myScore;
	}
}
