/*
 * Review prompt that stores ReviewPopUp as false as soon as it opens and sends the player to the
 * review page.
 */
using UnityEngine;
public class Popup_Review : Popup_Main
{
	protected override void Vi_PopUp_Open()
	{
		Utilities.PlayerPrefs.SetBool("ReviewPopUp", false);
		Utilities.PlayerPrefs.Flush();
	}
	public void ClickRevuw()
	{
		AudioManager.Instance._Play ("SE_ButtonOK");
		try
		{	
			AdsViewSeting.Instance.ShowIntersView = true;
			
			SocialManager.Instance.call_ReviewURL();
			// If the review call throws, this close is skipped and the popup stays open.
			PopUp_Cloas_NoSound();
		}
		catch(System.NullReferenceException)
		{
			Debug.Log("NullReferenceException >> SocialManager.Instance.call_ReviewURL()");
		}
	}
}
