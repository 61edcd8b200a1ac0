/*
 * Each frame, moves this object to a fixed corner position chosen by game.turn; a turn outside 1-4
 * leaves it in place.
 */
using UnityEngine;

[System.Serializable]
public class selection : MonoBehaviour {	
	public virtual void Update () {
		if(game.turn==1)transform.position = new Vector3(27,0.1f,27);
		else if (game.turn==2)transform.position = new Vector3(27,0.1f,-27);
		else if (game.turn==3)transform.position = new Vector3(-27,0.1f,-27);
		else if (game.turn==4)transform.position= new Vector3(-27,0.1f,27);
	}
}
