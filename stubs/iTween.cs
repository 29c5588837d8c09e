// Stand-in for iTween, a tween library that no registry serves: MoveTo slides an object over the
// frames and then sends its oncomplete message; Stop ends every tween.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	Hashtable args;

	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.StartCoroutine(tween.Move());
	}

	public static void Stop() {
		foreach (iTween tween in FindObjectsOfType<iTween>()) Destroy(tween);
	}

	IEnumerator Move() {
		bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
		Vector3 from = local ? transform.localPosition : transform.position;
		Vector3 to = from;
		if (args.ContainsKey("x")) to.x = (float)args["x"];
		if (args.ContainsKey("y")) to.y = (float)args["y"];
		float time = args.ContainsKey("time") ? (float)args["time"] : 1f;
		for (float t = 0f; t < time; t += Time.deltaTime) {
			Place(local, Vector3.Lerp(from, to, t / time));
			yield return null;
		}
		Place(local, to);
		if (args.ContainsKey("oncomplete")) {
			GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
			target.SendMessage((string)args["oncomplete"]);
		}
		Destroy(this);
	}

	void Place(bool local, Vector3 p) {
		if (local) transform.localPosition = p;
		else transform.position = p;
	}
}
