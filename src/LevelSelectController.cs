using UnityEngine;

/// <summary>
/// LevelSelect scene: holds the level to play and opens its queued play dialog when the scene
/// comes up.
/// </summary>
public class LevelSelectController : MonoBehaviour {

	public static int NewUnlockedLevel = -1;
	public static bool needUpdateMoveSquirrelIcon = false;
	public static int QueuedLevel = 1;
	static bool PlayDialogQueued = false;

	public static void ShowPlayDialog(int level) {
		QueuedLevel = level;
		PlayDialogQueued = true;
	}

	void Start () {
		if (PlayDialogQueued) {
			PlayDialogQueued = false;
			Popup_Manager.Instance.PlayPopUp("Popup_Play");
		}
	}
}
