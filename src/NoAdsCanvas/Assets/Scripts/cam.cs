/*
 * Once game.winner is nonzero, the camera attaches to that entry of transArray, turns smoothly
 * toward it and spins it about Y.
 */
using UnityEngine;

public class cam : MonoBehaviour
{
	public Transform target;
	public float damping = 6.0f;
	public float dist;

	public Transform[] transArray;

	public void  Start (){
		target = null;
	}

	public void  LateUpdate (){
		if(game.winner != 0){
			target = transArray[game.winner];
			transform.parent = transArray[game.winner];
		}

		if(game.winner != 0 && target != null){
			Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * damping);
			float distance = Vector3.Distance(transform.position, transArray[game.winner].position);

			// Translate uses the camera's own forward axis, already turning toward the target, so
			// it closes in until within dist.
			if(distance > dist){
				transform.Translate(0,0,50 * Time.deltaTime);
			}
			transArray[game.winner].Rotate(0,20 * Time.deltaTime,0);
		}
	}
}
