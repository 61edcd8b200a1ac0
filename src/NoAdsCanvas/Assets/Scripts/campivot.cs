/*
 * Eases the Y angle toward angles[game.turn] each frame, holding X at 350 and Z at zero.
 */
using UnityEngine;

public class campivot : MonoBehaviour
{
	public int[] angles;

	public void Update () 
	{
		float curY = transform.localEulerAngles.y;
        transform.localEulerAngles = Vector3.Lerp(new Vector3(350,curY,0) , new Vector3(350,angles[game.turn],0) , Time.deltaTime*2);
    
	}
}
