/*
 * When enabled, moves the object to targetPosition at a speed set by its x-y distance, then plays
 * the End animation and destroys the object five seconds later.
 */
using UnityEngine;
using System.Collections;

public class SquirrelFaceController : MonoBehaviour {

	public Vector3 targetPosition;
	// Use this for initialization
	void OnEnable () 
	{
		float distance = Vector2.Distance ( new Vector2(transform.position.x ,transform.position.y) , new Vector2(targetPosition.x , targetPosition.y) );
		// Duration is the distance divided by 70 units per second, so a distance of 140 gives 2
		// seconds.
		float duration = distance / 70.0f;
		// Finish() only creates the iterator here; its body runs when tweenToLocal starts it on
		// arrival.
		this.moveToLocal(
			targetPosition,
			duration,
			new Vector3( 0 , 0 , 0 ),
			this.Finish()
		);
	}

	IEnumerator Finish()
	{
		GetComponent<Animator> ().Play ("End");
		yield return new WaitForSeconds (5);
		Destroy (gameObject);
	}

	public void moveToLocal(
		Vector3 destination, 
		float duration,
		Vector3 manipulate = new Vector3() ,
		System.Collections.IEnumerator nextAction = null
		){
		// Stops any running tween or pending Finish so that only one move runs at a time.
		StopAllCoroutines();
		StartCoroutine(this.tweenToLocal( destination , duration , manipulate , nextAction ));
	}
	
	private IEnumerator tweenToLocal(Vector3 destination , float duration , Vector3 manipulate = new Vector3() , System.Collections.IEnumerator nextAction = null){

		float timeThrough = 0f;
		
		var initialPosition = this.transform.localPosition;
		// Loops until the object is within 0.1 units, then snaps it exactly onto the destination.
		while(Vector3.Distance( this.transform.localPosition , destination ) >= 0.1f){
			timeThrough += Time.deltaTime;

			// t is the share of the duration passed, clamped to 1 by Lerp.
			this.transform.localPosition = Vector3.Lerp( initialPosition , destination , timeThrough / duration );
			yield return null;
		}
			
		this.transform.localPosition = destination;	
		if(nextAction != null){
			StartCoroutine(nextAction);
		}
	}
}
