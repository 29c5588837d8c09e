/*
 * Base popup that subclasses customize through the virtual Vi_ hooks. Start hides the panel at
 * zero scale and opens it if AwakeAct is set. Opening marks the popup manager busy, shows its
 * background and plays a scale-up animation, while closing plays a scale-down. Object_Destroy
 * clears the manager's busy flag and background, then destroys or just hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popup_Main : MonoBehaviour {
	public GameObject PopupObj;

	// AWAKE有効
	public bool AwakeAct;

	protected virtual void Vi_Awake(){
	}

	void Awake(){
		Vi_Awake();
	}

	protected virtual void Vi_Start(){
	}

	void Start(){

		// Starting at zero scale keeps the panel invisible until the scale-up animation runs.
		PopupObj.transform.localScale = Vector3.zero;
		Vi_Start();

		if(AwakeAct == true){
			PopUp_Open();
		}

	}

	protected virtual void Vi_PopUp_Open(){
	}

	public void	PopUp_Open(){
		
		 Popup_Manager.Instance.PopUpView = true;
		 Popup_Manager.Instance.Background.SetActive( true );
		Vi_PopUp_Open();

		 PopupObj.SetActive(true);
		 PopupObj.GetComponent<Animation>().Play("CanvasScaleUp");

	}

	protected virtual void Vi_PopUp_Cloas(){
	}

	public void	PopUp_Cloas(){
		AudioManager.Instance._Play("SE_ButtonNG");
		Vi_PopUp_Cloas();
		PopupObj.GetComponent<Animation>().Play("CanvasScaleDown_2");


	}
	public void	PopUp_Cloas_NoSound(){
		Vi_PopUp_Cloas();
		PopupObj.GetComponent<Animation>().Play("CanvasScaleDown_2");

	}

	protected virtual void Vi_PopUp_OpenAmEnd(){
  }

	public void PopUp_OpenAmEnd(){
		Vi_PopUp_OpenAmEnd();
	}

	protected virtual void Vi_PopUp_CloasAmEnd(){
  }

	public void	Object_Destroy( bool DestroyFlg ){

		PopupObj.GetComponent<Animation>().Stop();
		
		Popup_Manager.Instance.Background.SetActive( false );
		
    Popup_Manager.Instance.PopUpView = false;
		
		Vi_PopUp_CloasAmEnd();
		
		// true removes the whole object; false only hides the panel, so the same popup can be
		// opened again.
		if(DestroyFlg == true){
	     Destroy(this.gameObject);
		}else{
		 PopupObj.SetActive(false);
		}

	}
}
