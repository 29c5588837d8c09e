/*
 * Raises GlobalData.Adv_Debug while this popup is open and lowers it again when the popup closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popup_Adv : Popup_Main
{

	//**********************************
	// PopUpEvent
	//**********************************
	protected override void Vi_Start()
	{
			
	}
	protected override void Vi_PopUp_Open()
	{
		GlobalData.Adv_Debug = true;
	}
	protected override void Vi_PopUp_Cloas()
	{
		GlobalData.Adv_Debug = false;
	}
}
