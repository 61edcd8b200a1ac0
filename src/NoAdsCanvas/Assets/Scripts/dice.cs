/*
 * Rolls the die for human players (on mouse release) and for computer players, spins it for about
 * a second, then lands it on the rolled face and decides what the roll allows. The roll is kept in
 * the static drop and copied to game.diceNo, while game.throwNo counts the throws left. After
 * landing, ChangeMode either opens piece selection, grants another throw, or passes the turn
 * through game.ChangePlayer.
 */
using UnityEngine;

public class dice : MonoBehaviour
{
	public static int drop;
	public float counter = 0;
	public bool count;
	public game gameScript;
	public CPU cpuScript;
	public AudioClip diceSound;

	public void Start ()
	{
		gameScript = GameObject.Find("game").GetComponent<game>();
		cpuScript = GameObject.Find("CPU").GetComponent<CPU>();
	}
	
	public void Update ()
	{
		if(count)
		{
			// counter grows by 10 per second, so reaching 10 takes about one second of spinning.
			counter += 10 * Time.deltaTime;
			transform.Rotate(1000 * Time.deltaTime, 1000 * Time.deltaTime, 1000 * Time.deltaTime);
			if(counter >= 10)
			{
				counter = 0;
				count = false;
				gameScript.DiceSound();
				SetDice();
			}
		}
	}
	
	public void OnMouseUp()
	{
		if(game.gameMode == (int)Mode.dice && game.winner == 0 && gameScript.players[game.turn] == (int)Player.human && count == false)
		{
			// Random.Range with int bounds excludes the upper one, giving 1 to 6.
			drop = Random.Range(1,7);
			count = true;
		}
	}
	
	public void CPUDice()
	{
		if(count == false)
		{
			drop = Random.Range(1,7);
			count = true;
		}
	}
	
	public void SetDice ()
	{
		switch(drop)
		{
			case 1:
			transform.eulerAngles = new Vector3(0, 135, 180);
			break;
			case 2:
			transform.eulerAngles = new Vector3(90, 45, 0);
			break;
			case 3:
			transform.eulerAngles = new Vector3(0, 45, -90);
			break;
			case 4:
			transform.eulerAngles = new Vector3(0, 45, 90);
			break;
			case 5:
			transform.eulerAngles = new Vector3(-90, 45, 0);
			break;
			case 6:
			transform.eulerAngles = new Vector3(0, 135, 0);
			break;
		}
		game.diceNo = drop;
		// Spends one throw; ChangeMode then reads how many are left.
		game.throwNo --;
		ChangeMode();
	}
	
	public void ChangeMode ()
	{
		bool move;
		move = CheckForMove();
		if(move == true)
		{
			game.gameMode = (int)Mode.select;
			cpuScript.isSelect = false;
		}
		else
		{
			// A 6 with no legal move still earns one more throw.
			if(game.diceNo == 6){game.throwNo = 1;}

			// The mode stays dice, so clearing both flags lets a computer player throw again.
			if(game.throwNo > 0)//Same Player again
			{
				cpuScript.isThrow = false;
				cpuScript.isSelect = false;
			}
			else
			{
				gameScript.ChangePlayer();
			}
		}
	}
	
	public bool CheckForMove()
	{
		int player = 0;
		string theTag = null;
		GameObject[] myObj;

		if(game.turn == 1)
		{
			theTag = "P1"; 
			player = 1;
		} 
		else if(game.turn == 2)
		{
			theTag = "P2"; 
			player = 2;
		}
		else if(game.turn == 3)
		{
			theTag = "P3"; 
			player = 3;
		}
		else if(game.turn == 4)
		{
			theTag = "P4"; 
			player = 4;
		}

		//Get the GameObjects of the right tag in an array
		myObj = GameObject.FindGameObjectsWithTag(theTag);
		bool move;
		//loop through the array
		foreach(GameObject piece in myObj)
		{
			move = piece.GetComponent<piece1>().CanIMove(drop, player); //call the function CanIMove() with the dicevalue and the player as parameters on the script "piece1" of each object
			if(move == true){
				return true;
			}
		}
		return false;
	}
}
