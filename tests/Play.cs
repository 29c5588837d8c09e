/*
 * Gives tests short ways to read and drive the scenes. They can find the single object of a type,
 * read a label, check that an object exists, and read the saved bomb count or the last opened URL.
 * Loading a scene, opening a popup or starting a game each advances simulated time so that Start
 * and the opening animations run.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// What a player sees and does, read off the objects of the example's scenes.
static class Play {
	/// <summary>
	/// Single throws unless exactly one object of the type exists, so a leftover duplicate fails
	/// the test.
	/// </summary>
	public static T One<T>() where T : Object { return Object.FindObjectsOfType<T>().Single(); }
	public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
	public static bool Shown(string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// Returns the default count when no count has been saved yet.
	/// </summary>
	public static int Bombs { get { return PlayerPrefs.GetInt("BomCount", GlobalData.BomCount); } }
	public static string Url { get { return Host.OpenedURLs.Last(); } }

	public static void Scene(string name) {
		UnityEngine.SceneManagement.SceneManager.LoadScene(name);
		Host.Frame(0.1f);
	}
	public static void Popup(string name) {
		Popup_Manager.Instance.PlayPopUp(name);
		// Half a second lets the popup's opening finish before the test checks it.
		Host.Run(0.5f);
	}
	public static GameSceneController Game(GlobalData.GameMode mode, int level = 1) {
		GlobalData.gameMode = mode;
		// The mode and queued level are set before the boot and the load, so the game scene
		// already has them when it starts.
		LevelSelectController.QueuedLevel = level;
		Scenes.Boot();
		Scene("GameScene");
		return GameSceneController.Instance;
	}
}
