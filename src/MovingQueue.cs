using UnityEngine;
using System.Collections;

/// <summary>
/// Puts the object at a start point and slides it to a local destination over a time, then runs
/// the next action.
/// </summary>
public class MovingQueue : MonoBehaviour {

	public void moveToLocal(Vector3 destination, float duration, Vector3 start, IEnumerator nextAction = null){
		StopAllCoroutines();
		this.transform.localPosition = start;
		StartCoroutine(this.tweenToLocal(destination, duration, start, nextAction));
	}

	private IEnumerator tweenToLocal(Vector3 destination, float duration, Vector3 start, IEnumerator nextAction){
		for (float timeThrough = 0f; timeThrough < duration; timeThrough += Time.deltaTime){
			this.transform.localPosition = Vector3.Lerp(start, destination, timeThrough / duration);
			yield return null;
		}
		this.transform.localPosition = destination;
		if (nextAction != null){
			StartCoroutine(nextAction);
		}
	}
}
