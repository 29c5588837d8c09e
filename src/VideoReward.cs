/*
 * Reacts to Adfurikun movie reward status events, passed as an ArrayList of event code, app id and
 * ad network key. When a movie finishes, it restores portrait orientation, grants the item through
 * AppMainManager only if AdsManager.MoviReward is set, and prepares the next movie with
 * ReloadMovie. A failed play restores orientation and reloads without a reward, and any other code
 * only restores orientation.
 */
using UnityEngine;
using System.Collections;

public class VideoReward : MonoBehaviour
{
	#region コールバック
	public void MovieRewardCallback(System.Collections.ArrayList vars){
		// These casts assume the list holds the code, the app id and the key in that order; any
		// other layout throws here.
		int event_code = (int)vars[0];
		string appID = (string)vars[1];
		string adnetworkKey = (string)vars[2];

		AdfurikunMovieRewardUtility.ADF_MovieStatus mADF_MovieStatus = (AdfurikunMovieRewardUtility.ADF_MovieStatus)event_code;
		switch(mADF_MovieStatus)
		{
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.PrepareSuccess:
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.StartPlaying:
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.FinishedPlaying:
			Screen.orientation =ScreenOrientation.Portrait;
			if(AdsManager.instance.MoviReward){
				Get_RewardItem();
			}
			AdsManager.instance.ReloadMovie();
			break;
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying:
			Screen.orientation =ScreenOrientation.Portrait;
			AdsManager.instance.ReloadMovie();
			break;
		default:
			Screen.orientation =ScreenOrientation.Portrait;
			break;
		}
	}
	#endregion
	
	void Get_RewardItem(){
		AppMainManager.Instance.Movie_GetItem();
	}
}
