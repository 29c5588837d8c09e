/*
 * Win popup for a cleared level. On opening it fills the level, score and high score texts. When
 * its opening animation ends it locks the buttons, reveals the earned stars one by one and plays
 * the button animation. It can also show a gift box that hides the panel to open the movie popup,
 * and it leads to the next level in open map mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Popup_WinMenu : Popup_Main_GamePlay {

		/// <summary>
		/// Assigned when the popup opens rather than in Awake, so Instance is null until a win menu
		/// has been opened.
		/// </summary>
		static Popup_WinMenu myInstance;

	#region データ
	[SerializeField] Text text_Level;
	[SerializeField] Text text_Score;
	[SerializeField] Text text_HiScore;

	[SerializeField] GameObject Ad_GiftBox;
	[HideInInspector] public bool Ad_GiftBox_Act = false;

	#endregion

	#region スター表示.
	[SerializeField] GameObject[] StarDisplay;
	[SerializeField] MovingQueue[] StarMoac;

	#endregion

	#region ボタン
	[SerializeField] GameObject ButtonS;
	[SerializeField] UnityEngine.UI.Button[] PushButtonS;

	#endregion

	public static Popup_WinMenu Instance{
			get{
				return myInstance;
			}
		}

    protected override void Vi_PopUp_Open()
    {

			myInstance = this;
			text_Level.text = GlobalData.GetCurrentLevel().ToString();
			text_Score.text = GameSceneController.Instance.Inst_GameplayController.CurrentScore.ToString();
        	text_HiScore.text = GameSceneController.Instance.Inst_GameplayController.CurrenthighScore.ToString();

    } 
    protected override void Vi_PopUp_OpenAmEnd()
    {
      	// The buttons stay disabled until Button_AmEnd turns them back on.
      	Button_Act(false);
		StartCoroutine("IE_StarAnimation");
		AppMainManager.Instance.Movie_PlayCheck();
		ButtonS.GetComponent<Animation>().Play("WinButton");
    } 

    public void View_GiftBox(){

			Ad_GiftBox_Act = true;
			Ad_GiftBox.SetActive(Ad_GiftBox_Act);

			Ad_GiftBox.GetComponent<Animation>().Play("Ad_GiftBox_Move");
			Ad_GiftBox.GetComponent<Animation>().PlayQueued("Ad_GiftBox_Am");

		}
		public void Open_GiftBox(){

			// PopUpView must be cleared first because PlayPopUp refuses every request while it is
			// true. The panel is hidden here, and Close_GiftBox shows it again.
			Popup_Manager.Instance.PopUpView = false;
			PopupObj.SetActive(false);

			Popup_Manager.Instance.PlayPopUp("Popup_Movi");

		}
		public void Close_GiftBox(){

			Ad_GiftBox.SetActive(Ad_GiftBox_Act);
			PopupObj.SetActive(true);

		}

    IEnumerator IE_StarAnimation(){

			int starCount = 0;
			// 星の取得数でループ
			while(starCount < GameSceneController.Instance.Inst_GameplayController.CurrenthigStar){
					// Each pass shows one star, 0.2 seconds apart, until the count reaches
					// CurrenthigStar. The offset (starCount-1)*300 gives x values of -300, 0 and
					// 300 for stars 0, 1 and 2.
					StarDisplay[starCount].SetActive(true);

					StarMoac[starCount].moveToLocal(new Vector3(0f,0f,0f), 0.4f,new Vector3((starCount-1)*300,0f,0f),null);
					yield return new WaitForSeconds(0.2f);

				starCount++;

			}

	}	// IE_StarAnimation

	public void Button_Act(bool Act = true){

			foreach( var s_but in PushButtonS){
				s_but.enabled = Act;
			}

	}	// Button_Act
	public void Button_AmEnd(){

			Button_Act(true);

	}	// Button_AmEnd

    public override void Call_NextLevel()
    {

			AudioManager.Instance._Play("SE_ButtonOK");
			// Outside open map mode this only plays the sound.
			if( GlobalData.gameMode == GlobalData.GameMode.OPEN_MAP_MODE ){
				LevelSelectController.ShowPlayDialog(GlobalData.GetCurrentLevel() + 1);
				AdsViewSeting.Instance.InitadsView();
				AppMainManager.Instance.SceneLoad("SaveScene",true);
			}

    }	// Call_NextLevel
}
