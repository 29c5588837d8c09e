/*
 * Game-scene popup whose buttons send next level, replay, home and share to the
 * GameSceneController singleton; Call_NextLevel is virtual so a subclass can replace it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popup_Main_GamePlay : Popup_Main {

    public virtual void Call_NextLevel()
    {
        GameSceneController.Instance.NextLevel();
    }	// Call_NextLevel

    public void Call_Replay(){
        GameSceneController.Instance.RestartLevel();
    }	// Call_Replay

    public void Call_Home(){
        GameSceneController.Instance.GoToHomeScene();
    }	// Call_Home

    public void Call_SNS(){
        GameSceneController.Instance.Push_SNS();
    }	// Call_SNS
}
