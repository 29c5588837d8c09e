namespace Utilities {
	/// <summary>
	/// UnityEngine.PlayerPrefs with a default value and bools (1 or 0).
	/// </summary>
	public static class PlayerPrefs {
		public static int GetInt(string key, int defaultValue) {
			return UnityEngine.PlayerPrefs.GetInt(key, defaultValue);
		}

		public static void SetInt(string key, int value) {
			UnityEngine.PlayerPrefs.SetInt(key, value);
		}

		public static void SetBool(string key, bool value) {
			UnityEngine.PlayerPrefs.SetInt(key, value ? 1 : 0);
		}

		//保存
		public static void Flush() {
			UnityEngine.PlayerPrefs.Save();
		}
	}
}
