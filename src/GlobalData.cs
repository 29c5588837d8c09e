/// <summary>
/// Values shared by every scene.
/// </summary>
public static class GlobalData {
	public enum GameMode {
		OPEN_MAP_MODE,
		ENDLESS_MODE
	}
	/// <summary>
	/// Map mode is the default. GameplayController.AnnounceVictory picks its popup by this value.
	/// </summary>
	public static GameMode gameMode = GameMode.OPEN_MAP_MODE;

	// 保存されていない時のボムの数
	public const int BomCount = 3;

	// ステージ解放に必要な星の数と、持っている星の数(マップが設定する)
	public static int StageReleaseLevel = 0;
	public static int StageStarCount = 0;

	public static bool Adv_Debug = false;
	public static bool Debug_ModeFlg = false;

	/// <summary>
	/// The level is whatever LevelSelectController.ShowPlayDialog last queued, 1 until then.
	/// </summary>
	public static int GetCurrentLevel() {
		return LevelSelectController.QueuedLevel;
	}

	public static string GetStageLockPrefsName() {
		return "StageLock_";
	}

	public static string GetSNSPushPrefsName() {
		return "SNSPush";
	}
}
