/*
 * Controls one Ludo piece. It turns a human click or a CPU query into a legality check, builds the
 * field path for the roll, animates the piece hop by hop, and then captures, grants a repeat throw
 * or passes the turn. Board occupancy lives in the shared static game.f array, where each field
 * holds a player number or 0, and every piece reads and writes it. A move runs CreateMoveList,
 * then MakeMoveList, which sets moving so that Update drives MovePiece until ChangeMode ends it.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class piece1 : MonoBehaviour{
	/// <summary>
	/// Track distance covered, added only on moves made before nearHome; Update sets nearHome once
	/// it reaches roadLimit.
	/// </summary>
	public int road;
	public int roadLimit;
	public int roadEnd;
	public int fieldLimit;
	public bool nearHome;
	
	public int[] homeFields;
	public int[] skipFields;
	public int sField;
	public int cField;
	public int baseField;
	public int pMode;
	
	public AnimationCurve moveCurve;
	public bool moving;
	public float counter;
	public Vector3 startPos;
	/// <summary>
	/// World positions of each hop, built by MakeMoveList and walked by MovePiece through cmove.
	/// </summary>
	public Array moveList;
	public int cmove;
	public game gameScript;
	
	public CPU cpuScript;
	/// <summary>
	/// Player and field of a piece to capture when the animation ends; EatPiece resets both to 0.
	/// </summary>
	public int toEatP; 
	public int toEatF; 
	/// <summary>
	/// Field numbers stepped through for the current roll, one per pip, filled by CreateMoveList.
	/// </summary>
	public Array FL; 
	
	public virtual void Start (){
		gameScript = GameObject.Find ("game").GetComponent<game>();
		cpuScript = GameObject.Find ("CPU").GetComponent<CPU>();
	}
	/// <summary>
	/// A near-home piece in play counts the empty fields between cField and fieldLimit, and packs
	/// if none remain, including when it sits at fieldLimit. Example: fieldLimit 60 and cField 58,
	/// with fields 59 and 60 occupied, gives clearF 0.
	/// </summary>
	public virtual void Update (){
		if(nearHome && pMode == (int)PieceMode.ingame){
			int lastF;
			int clearF = 0;
			lastF = fieldLimit - cField;
			if(lastF>0){
				for(int i = 1; i<=lastF; i++){
					if(game.f[cField+i]==0)clearF+=1;
				}
			}
			if(clearF==0)pMode=(int)PieceMode.pack;
		}
		if(road>=roadLimit)nearHome = true;
		if(moving)MovePiece(toEatP, toEatF);
	}
	public virtual void OnMouseUp(){	
		// Clicks count only during selection with no winner, on a piece whose tag matches the
		// current turn, and only when that seat is human.
		if(game.gameMode == (int)Mode.select && game.winner==0){	
			string tagName = gameObject.tag; 
			if(tagName == "P1"){
				if(game.turn == 1 && gameScript.players[1]==(int)Player.human){
					Click(game.turn);
				}
			}else if(tagName == "P2"){
				if(game.turn == 2 && gameScript.players[2]==(int)Player.human){
					Click(game.turn);
				}
			}else if(tagName == "P3"){
				if(game.turn == 3 && gameScript.players[3]==(int)Player.human){
					Click(game.turn);
				}
			}else if(tagName == "P4"){
				if(game.turn == 4 && gameScript.players[4]==(int)Player.human){
					Click (game.turn);
				}
			}
		}	
	}
	public virtual void Click(int p){
		if(pMode == (int)PieceMode.ingame){
			if(!nearHome){
				// Off the home stretch, a target already held by this player ignores the click.
				int tField = GetTargetField(cField, game.diceNo);
				if(game.f[tField] != p){
					CreateMoveList();
					MakeMoveList();
					road+=game.diceNo;
				}
			}else{
				// On the home stretch, fields count straight up with no skipping, and a roll past
				// fieldLimit is unusable.
				int tField = cField + game.diceNo;
				if(tField > fieldLimit){
					if(game.diceNo == 6){
						// If another piece can use the roll, wait for that selection; otherwise a
						// 6 keeps the turn and any other roll passes it.
						bool flag = CheckForMove();
						if(flag)return;
						moving = false;
						game.gameMode = (int)Mode.dice;
						cpuScript.isThrow = false;
						cpuScript.isSelect = false;
						game.throwNo = 1;
					}else{
						bool flag = CheckForMove();
						if(flag)return;
						ChangePlayer();
					}					
				}else if (game.f[tField] != p){
					CreateMoveList();
					MakeMoveList();
				}
			}
		}if(game.diceNo==6 && pMode == (int)PieceMode.@base && game.f[sField] != game.turn){
			Vector3 temp2 = default(Vector3);
			if(game.turn==1){
				temp2 = GameObject.FindWithTag("1").transform.position;
			}else if(game.turn==2){
				temp2 = GameObject.FindWithTag("15").transform.position;
			}else if(game.turn==3){
				temp2 = GameObject.FindWithTag("29").transform.position;
			}else if(game.turn==4){
				temp2 = GameObject.FindWithTag("43").transform.position;
			};
			transform.position = temp2;
			pMode= (int)PieceMode.ingame;
			cField=sField;
			// An opposing piece on the start field is captured before the field is claimed.
			if (game.f[sField]!=0 && game.f[sField]!=game.turn){
				toEatP = game.f[sField];
				toEatF = sField;
				EatPiece(toEatP, toEatF);
			}
			game.f[sField] = game.turn;
			ChangePlayMode();
		}
	}
	/// <summary>
	/// Walks b steps from a. A step landing on a skip field moves 4 further, and after that every
	/// later step adds 4 too, so the offset stays at 4. Results above 56 wrap. Example: a 10, b 3,
	/// skip field 12 gives 11, then 16, then 17.
	/// </summary>
	public virtual int GetTargetField(int a, int b){
		int tField = 0;
		bool pass = false;
		bool check;
		for(int i = 1; i<=b; i++){
			tField = a+i;					
			check = CheckField(tField);
			if(check){
				tField+=4;
				pass = true;
			}else if(!check) if(pass)tField+=4;
			if(tField>56)tField-=56;
		}
		return tField;
	}	
	public virtual void ChangePlayMode(){
		cpuScript.isThrow = false;
		cpuScript.isSelect = false;
		game.gameMode = (int)Mode.dice;
		game.throwNo = 1;
	}
	/// <summary>
	/// Needs FL from CreateMoveList. Only empty path fields become hops; an opponent on the last
	/// field is appended as a final hop and marked for capture.
	/// </summary>
	public virtual void MakeMoveList(){
		moveList = new Array ();
		int i;
		Vector3 v3;
		
		for(i = 0; i<FL.length; i++)if(game.f[(int)FL[i]]==0){
			v3 = GameObject.FindWithTag(""+FL[i]).transform.position;
			moveList.Add(v3);
		}
		int temp;
		temp = (int)FL[FL.length-1];
		if(game.f[temp] != 0 && game.f[temp] != game.turn){
			toEatP = game.f[temp];
			toEatF = temp;
			v3 = GameObject.FindWithTag(""+temp).transform.position;
			moveList.Add(v3);
		}
		startPos = transform.position;
		// Occupancy changes before the animation, so other checks already see the piece on its
		// target.
		game.f[cField] = 0;
		game.f[temp] = game.turn;
		cField = temp;
		game.gameMode = (int)Mode.move;
		moving = true;
	}
	public virtual void CreateMoveList(){
		bool check;
		int tField;
		bool pass = false;
		FL= new Array();
		// Uses the same stepping as GetTargetField but keeps every field, so the last entry equals
		// GetTargetField(cField, game.diceNo).
		for(int i = 1; i<=game.diceNo; i++){ 
			tField = cField + i;
			check = CheckField(tField);
			if(check){
				tField+=4;
				pass = true;
			}else if(!check) if(pass)tField+=4;
			if(tField>56)tField-=56; 
			FL.Add(tField);
		}
	}
	public virtual bool CheckField(int a){
		for(int i = 0; i<skipFields.Length; i++){
			if(a==skipFields[i]){
				return true;
			}
		}
		return false;
	}		
	/// <summary>
	/// A base piece needs a 6 and a start field not held by p. A piece in play needs a target not
	/// held by p, and near home that target must be within fieldLimit. Packed pieces never move.
	/// </summary>
	public virtual bool CanIMove(int dc, int p){
		int tField;
		bool cm = false;
		if(pMode == (int)PieceMode.@base){
			if(dc == 6){
				if(game.f[sField] != p){
					cm = true;
				}
			}else cm = false;
		}		
		if(pMode == (int)PieceMode.ingame){
			tField = cField + dc;
			if(!nearHome){
				int temp;
				temp = GetTargetField(cField, game.diceNo);
				if(game.f[temp] != p){
					cm = true;
        		}else cm = false;
			}else{
				if(tField<=fieldLimit){
        			if(game.f[tField] != p){
        				cm = true;
        			}else cm = false;
				}else cm = false;
			}
		}
		if(pMode == (int)PieceMode.pack){
			cm = false;
		}
		return cm;		
	}
	/// <summary>
	/// counter rises 5 per second, so each hop lasts about 0.2 s, with y taken from moveCurve for
	/// an arc. After the last hop the piece captures if one is marked and then calls ChangeMode.
	/// </summary>
	public virtual void MovePiece(int ep, int ef){
		float a;
		Vector3 b;	
		if(counter<1){
			counter += 5*Time.deltaTime;
			a=moveCurve.Evaluate(counter);
			b = Vector3.Lerp (startPos, (Vector3)moveList[cmove], counter);
			b.y=a;
			transform.position = b;
		}else{
			counter = 0;
			gameScript.MoveSound();
			if(cmove < moveList.length-1){
				cmove+=1;
				startPos = transform.position;
			}else {
				cmove = 0;
				if(toEatP>0 || toEatF>0)EatPiece(ep, ef);
				ChangeMode();
			}
		}	
	}
	/// <summary>
	/// Sends the first piece of player a found on field b back to base. It resets its progress and
	/// places it on the slot object named by that player's base list at its baseField.
	/// </summary>
	public virtual void EatPiece(int a, int b){
		string player = null;
		switch(a) {
			case 1:	player = "P1";break;
			case 2:	player = "P2"; break;
			case 3:	player = "P3"; break;
			case 4:	player = "P4"; break;
		}
		GameObject[] pieces = GameObject.FindGameObjectsWithTag(player);
		foreach (GameObject piece in pieces) {
			if(piece.GetComponent<piece1>().cField == b){
				piece.GetComponent<piece1>().cField = 0;
				piece.GetComponent<piece1>().road = 0;
				piece.GetComponent<piece1>().nearHome = false;
				piece.GetComponent<piece1>().pMode = (int)PieceMode.@base;

				int temp;
				string tmp2 = null;
				Vector3 tmp3;
				temp = piece.GetComponent<piece1>().baseField;
				switch(a){
					case 1: tmp2 = gameScript.p1base[temp]; break;
					case 2: tmp2 = gameScript.p2base[temp]; break;
					case 3: tmp2 = gameScript.p3base[temp]; break;
					case 4: tmp2 = gameScript.p4base[temp]; break;
				}				
				tmp3 = GameObject.Find(""+tmp2).transform.position;
				piece.transform.position = tmp3;
				toEatP =0;
				toEatF =0;
				break;
			}
		}			
	}
	public virtual void ChangeMode(){
		moving = false ;
		// A 6 keeps the turn; any other roll passes it.
		if(game.diceNo == 6 ){ 
			moving = false;
			game.throwNo = 1;
			game.gameMode = (int)Mode.dice;
			cpuScript.isThrow = false;
			cpuScript.isSelect = false;
		}else ChangePlayer();
	}
	/// <summary>
	/// Checks the following seats in order and takes the first human or CPU seat. Because i reaches
	/// 4, the current seat is checked last; from turn 3 the order is 4, 1, 2, 3.
	/// </summary>
	public virtual void ChangePlayer(){
		int p;
		for (int i=1; i<5; i++){
			p = game.turn;
			p+=i;
			if(p>4)p-=4;
			if(gameScript.players[p] == (int)Player.human || gameScript.players[p] == (int)Player.cpu){
				game.turn = p;
				CheckThrowNo(p);
				break;
			}
		}
		game.gameMode = (int)Mode.dice;
		cpuScript.isThrow = false;
		cpuScript.isSelect = false;
	}
	/// <summary>
	/// A player with no piece in play gets throwNo 3, otherwise 1.
	/// </summary>
	public virtual void CheckThrowNo(int p){
		int count = 0;
		string player = null;
		switch(p) {
			case 1:	player = "P1";break;
			case 2:	player = "P2"; break;
			case 3:	player = "P3"; break;
			case 4:	player = "P4"; break;
		}
		GameObject[] pieces = GameObject.FindGameObjectsWithTag(player);
		foreach (GameObject piece in pieces) {
			if(piece.GetComponent<piece1>().pMode == (int)PieceMode.ingame)count++;
		}
		if(count==0) game.throwNo= 3; else game.throwNo= 1; 					
	}
	/// <summary>
	/// True when any piece of the current player can use game.diceNo.
	/// </summary>
	public virtual bool CheckForMove(){
		int player = 0;
		GameObject[] pieces = null;
		switch(game.turn){
			case 1: pieces = GameObject.FindGameObjectsWithTag("P1"); player = 1; break;
			case 2: pieces = GameObject.FindGameObjectsWithTag("P2"); player = 2; break;
			case 3: pieces = GameObject.FindGameObjectsWithTag("P3"); player = 3; break;
			case 4: pieces = GameObject.FindGameObjectsWithTag("P4"); player = 4; break;
		}
		bool cm; 
		foreach (GameObject piece in pieces) {
			cm = piece.GetComponent<piece1>().CanIMove(game.diceNo, player);
			if(cm)return true;
		}
		return false;
	}
	public virtual int GetCPUHouseDist(){
		int dist;
		dist = roadEnd - road;
		return dist;
	}					
	public virtual bool CanCPUEat(){
		int tField;
		if(!nearHome){
			tField = GetTargetField(cField, game.diceNo);
			if(game.f[tField]!=0 && game.f[tField]!=game.turn){
				return true;
			}else return false;
		}else{
			tField = cField + game.diceNo;
			if(tField>fieldLimit)return false;
			else {
				if(game.f[tField]!=0 && game.f[tField]!=game.turn){
					return true;
				}else return false;
			}
		}
	}
	public virtual bool CanCPUMove(){	
		int tField;
		if(!nearHome){
			tField = GetTargetField(cField, game.diceNo);	
			if(game.f[tField]!=game.turn){
				return true;
			}else return false;
		}else{
			tField = cField + game.diceNo;
			if(tField>fieldLimit)return false;
			else {
				if(game.f[tField]!=game.turn){
					return true;
				}else return false;
			}
		}
	}
	/// <summary>
	/// Compares the target with the first four homeFields entries, so that array needs at least
	/// four elements.
	/// </summary>
	public virtual bool IsCPUHouse(){
		int tField;
		tField = GetTargetField(cField, game.diceNo);
		for(int i = 0; i<4; i++){
			if(tField == homeFields[i])return true;
		}
		return false;
	}
}
