using UnityEngine;

[System.Serializable]
public class selection : MonoBehaviour {	
	public virtual void Update () {
		int temp = game.turn;
		if(temp==1)transform.position = new Vector3(27,0.1f,27);
		else if (temp==2)transform.position = new Vector3(27,0.1f,-27);
		else if (temp==3)transform.position = new Vector3(-27,0.1f,-27);
		else if (temp==4)transform.position= new Vector3(-27,0.1f,27);
	}
}
