// Stand-in for the Adfurikun movie reward SDK, an ad service that cannot run here: a movie is
// ready once initialized, and playing it reports StartPlaying then FinishedPlaying at once.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility : MonoBehaviour {
	public enum ADF_MovieStatus { PrepareSuccess, StartPlaying, FinishedPlaying, FailedPlaying, AdClose }

	[System.Serializable]
	public class Config {
		public string androidAppID;
	}
	public Config config = new Config();

	string preparedAppID;
	GameObject srcObject;

	public void initializeMovieReward(string appID) { preparedAppID = appID; }
	public void setMovieRewardSrcObject(GameObject obj) { srcObject = obj; }
	public bool isPreparedMovieReward(string appID) { return preparedAppID != null && preparedAppID == appID; }

	public void playMovieReward(string appID) {
		if (!isPreparedMovieReward(appID)) return;
		preparedAppID = null;	// a movie plays once
		Callback(ADF_MovieStatus.StartPlaying, appID);
		Callback(ADF_MovieStatus.FinishedPlaying, appID);
	}

	void Callback(ADF_MovieStatus status, string appID) {
		if (srcObject) srcObject.SendMessage("MovieRewardCallback", new ArrayList { (int)status, appID, "stand-in" });
	}
}
