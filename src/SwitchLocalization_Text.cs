/*
 * Fills the attached Text and its font from the CSV row whose tag is SearchTag.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchLocalization_Text : MonoBehaviour {
	[SerializeField] private string SearchTag;
	
	void Start () {
		//UIの取得
		Text uiText = this.transform.GetComponent<Text>();
		
		LocalizationSetting.Instance.SetLocalizeText( ref uiText , SearchTag );
	}
}
