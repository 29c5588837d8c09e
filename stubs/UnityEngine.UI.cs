// Stand-in for Unity's UI and scene modules (UnityEngine.UI, UnityEngine.SceneManagement): the
// members the game's scripts call. Nothing is drawn; the host reads the values.
using System.Linq;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = string.Empty;
		public Font font;
		public float lineSpacing = 1f;
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
		// Sizes the image to its sprite in Unity; there is no layout here.
		public void SetNativeSize() {}
	}

	public class Button : Behaviour {}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager {
		// As in Unity, the scene is loaded at the start of the next frame.
		public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }
		public static Scene GetActiveScene() {
			return new Scene { name = Host.activeScene, buildIndex = Host.Scenes.Keys.ToList().IndexOf(Host.activeScene) };
		}
	}
}
