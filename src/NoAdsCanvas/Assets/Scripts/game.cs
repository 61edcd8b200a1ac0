/*
 * Keeps the shared match state in static fields that the die and computer scripts read: whose turn
 * it is, the dice value, the throws left, the mode and the board array f. Awake copies the seat
 * setup from the setup object; Start then builds the pieces and destroys that object, so the setup
 * must be read first. Turns move through ChangeMode and ChangePlayer, which also clear the
 * computer's throw and select flags. CheckThrowNo sets how many throws the new player gets. Each
 * frame until someone wins, CheckForWinner checks every player's four home fields.
 */
using UnityEngine;
using UnityScript.Lang;

public class game : MonoBehaviour
{
	/// <summary>
	/// Seat types indexed 1 to 4 by player number. Index 0 is not used, so the array needs at least
	/// five entries.
	/// </summary>
	public int[] players;
	public static int turn;
	public GameObject p1o;
	public GameObject p2o;
	public GameObject p3o;
	public GameObject p4o;
	public GameObject[] p1pieces;
	public GameObject[] p2pieces;
	public GameObject[] p3pieces;
	public GameObject[] p4pieces;
	/// <summary>
	/// Indexed 1 to 4 by piece. CreatePlayers sets each used entry to 1, and index 0 stays unused.
	/// </summary>
	public static int[] p1start  = new int[5];
	public static int[] p2start  = new int[5];
	public static int[] p3start  = new int[5];
	public static int[] p4start  = new int[5];
	public string[] p1base;
	public string[] p2base;
	public string[] p3base;
	public string[] p4base;
	public static int[] f; //each field holds 0 when empty or the number of the player (1 to 4) whose piece is on it
	public static int diceNo;
	/// <summary>
	/// Throws left for the current player. It is 3 when none of the player's pieces are in play,
	/// otherwise 1, and each roll spends one.
	/// </summary>
	public static int throwNo;
	public static Array moveList;
	public static GameObject selection;
	public static Vector3 startPos;
	public static int gameMode;
	public static int cmove;
	[HideInInspector]
	public float counter = 0;
	public dice diceScript;
	public CPU cpuScript;
	public GUISkin ludoSkin;
	public static int winner;
	public AudioClip pieceSound;
	public AudioClip diceSound;
	public AudioClip winSound;
	public GameObject adsmanagerinst;
	public GameObject winnerScr1;
	public GameObject winnerScr2;
	public GameObject winnerScr3;
	public GameObject winnerScr4;

	public void Awake ()
	{
		setup setupScript = GameObject.Find("setup").GetComponent<setup>();

		players[1] = setupScript.p1set;
		players[2] = setupScript.p2set;
		players[3] = setupScript.p3set;
		players[4] = setupScript.p4set;

		turn = setupScript.gTurn;
		winner = 0;
		
		// 57 entries, so the highest field is 56, which CheckForWinner reads.
		f = new int[57];
	}
	public void Start () 
	{
		adsmanagerinst = GameObject.Find("Ads");
		diceScript = GameObject.Find("dice").GetComponent<dice>();
		cpuScript = GameObject.Find("CPU").GetComponent<CPU>();
		
		CreatePlayers();
		
		CheckThrowNo(turn);
		
		gameMode = (int)Mode.dice;
		
		cpuScript.isThrow = false;
		cpuScript.isSelect = false;
		
		var setupObj = GameObject.Find("setup");
		// Its values were copied in Awake, which runs before Start.
		Destroy(setupObj);
		
		adsmanagerinst.SendMessage("ShowInterstitial");
		winnerScr1.SetActive(false);
		winnerScr2.SetActive(false);
		winnerScr3.SetActive(false);
		winnerScr4.SetActive(false);
	}
	
	public void Update ()
	{
		if(winner == 0){
			CheckForWinner();
		}
	}
	
	/// <summary>
	/// Only seats set to human or cpu get pieces. Each of them gets four copies of its prefab at
	/// the base spots named in pXbase[1..4], with baseField 1 to 4, stored at index baseField - 1.
	/// </summary>
	public void CreatePlayers ()
	{
		int i;
		Vector3 pos;
		if(players[1] == (int)Player.human || players[1] == (int)Player.cpu)
		{
			p1pieces = new GameObject[4];
			for(i = 1; i <= 4; i++)
			{
				pos = GameObject.Find(p1base[i]).transform.position;
				GameObject Pl1;
				Pl1 = Instantiate(p1o, pos, Quaternion.identity);
				p1start[i] = 1;
				p1pieces[i-1] = Pl1;
				Pl1.GetComponent<piece1>().baseField = i;
			}
		}
		if(players[2] == (int)Player.human || players[2] == (int)Player.cpu)
		{
			p2pieces = new GameObject[4];
			for(i = 1; i <= 4; i++)
			{
				pos = GameObject.Find(p2base[i]).transform.position;
				GameObject Pl2 = Instantiate(p2o, pos, Quaternion.identity);
				p2start[i] = 1;
				p2pieces[i-1] = Pl2;
				Pl2.GetComponent<piece1>().baseField = i;
			}
		}
		if(players[3] == (int)Player.human || players[3] == (int)Player.cpu)
		{
			p3pieces = new GameObject[4];
			for(i = 1; i <= 4; i++)
			{
				pos = GameObject.Find(p3base[i]).transform.position;
				GameObject Pl3 = Instantiate(p3o, pos, Quaternion.identity);
				p3start[i] = 1;
				p3pieces[i-1] = Pl3;
				Pl3.GetComponent<piece1>().baseField=i;
			}
		}
		if(players[4] == (int)Player.human || players[4] == (int)Player.cpu)
		{
			p4pieces = new GameObject[4];
			for(i = 1; i <= 4; i++)
			{
				pos = GameObject.Find(p4base[i]).transform.position;
				GameObject Pl4 = Instantiate(p4o, pos, Quaternion.identity);
				p4start[i] = 1;
				p4pieces[i-1] = Pl4;
				Pl4.GetComponent<piece1>().baseField = i;
			}
		}
	}
	
	/// <summary>
	/// A 6 keeps the same player with one more throw, and any other value passes the turn. Either
	/// way the die mode is set and the computer flags are cleared.
	/// </summary>
	public void ChangeMode ()
	{
		if(diceNo == 6)
		{
			gameMode = (int)Mode.dice;
			cpuScript.isThrow = false;
			cpuScript.isSelect = false;
			throwNo = 1;
		}
		else
		{
			ChangePlayer();
			gameMode = (int)Mode.dice;
			cpuScript.isThrow = false;
			cpuScript.isSelect = false;
		}
	}
	
	public void ChangePlayer ()
	{
		int player;
		// Tries the following seats in order and wraps past 4. For example, with turn 3 and seat 4
		// empty, 3+1=4 is skipped and 3+2=5 becomes 1. At i = 4 the loop reaches the current seat,
		// so a lone active player keeps the turn.
		for(int i = 1; i < 5; i ++)
		{
			player = turn;
			player = player + i;
			if(player > 4) player = player - 4;
			if(players[player] == (int)Player.human || players[player] == (int)Player.cpu)
			{
				turn = player;
				CheckThrowNo(player);
				break;
			}
		}
		gameMode = (int)Mode.dice;
		cpuScript.isThrow = false;
		cpuScript.isSelect = false;
	}
	
	public void CheckThrowNo(int player)
	{
		int myPos = 0;
		string theTag = null;
		switch(player)
		{
			case 1:
			theTag = "P1";
			break;
			case 2:
			theTag = "P2";
			break;
			case 3:
			theTag = "P3";
			break;
			case 4:
			theTag = "P4";
			break;
		}
		GameObject[] myObj = GameObject.FindGameObjectsWithTag(theTag);
		int pMode;
		foreach(GameObject piece in myObj)
		{
			pMode = piece.GetComponent<piece1>().pMode;
			if(pMode == (int)PieceMode.ingame){
				myPos ++;
			}

		}
		// A player with no piece in play gets three throws.
		if(myPos == 0){
			throwNo = 3;
		}
		else{
			throwNo = 1;
		}
	}
	
	public void OnGUI ()
	{
		GUI.skin = ludoSkin;
		// Scales GUI coordinates from an 800 by 550 layout to the screen size, so the button rect
		// below is in that layout.
		GUI.matrix = Matrix4x4.Scale (new Vector3 (Screen.width / 800.0f, Screen.height / 550.0f, 1));
		if(winner != 0)
		{
			if(GUI.Button(new Rect(290, 500, 219, 35), "", "mainmenu"))
			{
				Application.LoadLevel(0);
				Destroy(gameObject);
			}
		}
	}
	
	/// <summary>
	/// Counts each player's four home fields in f: player 1 uses 53 to 56, player 2 uses 11 to 14,
	/// player 3 uses 25 to 28 and player 4 uses 39 to 42. A player wins when all four fields hold
	/// its number. Players are checked in order 1 to 4 and only the first full set counts, and
	/// Update stops calling this once winner is set.
	/// </summary>
	public void CheckForWinner()
	{
		int count1 = 0;
		int count2 = 0;
		int count3 = 0;
		int count4 = 0;
		int pos;
		int nextPos;
		int i;

		pos = 53;
		for(i = 0; i < 4; i ++)
		{
			nextPos = pos + i;
			if(f[nextPos] == 1){
				 count1 ++;
			}
		}
		if(count1 == 4)
		{
			winner = 1;
			winnerScr1.SetActive(true);
			adsmanagerinst.SendMessage("ShowInterstitial");
			GetComponent<AudioSource>().PlayOneShot(winSound);
		}
		else
		{
			pos = 11;
			for(i = 0; i < 4; i ++)
			{
				nextPos = pos + i;
				if(f[nextPos] == 2){
					 count2 ++;
				}
			}
			if(count2 == 4)
			{
				winner = 2;
				winnerScr2.SetActive(true);
				adsmanagerinst.SendMessage("ShowInterstitial");
				GetComponent<AudioSource>().PlayOneShot(winSound);
			}
			else
			{
				pos = 25;
				for(i = 0; i < 4; i ++)
				{
					nextPos = pos + i;
					if(f[nextPos] == 3){
						 count3 ++;
					}
				}
				if(count3 == 4)
				{
					winner = 3;
					winnerScr3.SetActive(true);
					adsmanagerinst.SendMessage("ShowInterstitial");
					GetComponent<AudioSource>().PlayOneShot(winSound);
				}
				else
				{
					pos = 39;
					for(i = 0; i < 4; i ++)
					{
						nextPos = pos + i;
						if(f[nextPos] == 4){
							 count4 ++;
						}
					}
					if(count4 == 4)
					{
						winner = 4;
						winnerScr4.SetActive(true);
						adsmanagerinst.SendMessage("ShowInterstitial");
						GetComponent<AudioSource>().PlayOneShot(winSound);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Both sound methods play through the AudioSource on this object.
	/// </summary>
	public void MoveSound()
	{
		GetComponent<AudioSource>().PlayOneShot(pieceSound);
	}
	
	public void DiceSound()
	{
		GetComponent<AudioSource>().PlayOneShot(diceSound);
	}
}
