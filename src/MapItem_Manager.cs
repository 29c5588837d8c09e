/*
 * Shows the stored bomb count in a text label and exposes the live component through a static
 * instance that is set in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using Utilities;
public class MapItem_Manager : MonoBehaviour
{
	static MapItem_Manager myInstance;

	public static MapItem_Manager Instance {
		get{ return myInstance;}
	}


	[SerializeField]
	private Text teItem_Bom;
	// Use this for initialization
	void Awake()
	{
		myInstance = this;
	}
	void Start()
	{
		ItemView_Bom();
	}

	void OnDestroy()
	{
		// Clears the instance only if it still points here, so a newer manager's registration is
		// kept.
		if (myInstance == this) {
			myInstance = null;
		}
	}
	public void ItemView_Bom()
	{
		// Falls back to GlobalData.BomCount when no count has been saved yet.
		int ViewCount = Utilities.PlayerPrefs.GetInt("BomCount", GlobalData.BomCount);
		teItem_Bom.text = ViewCount.ToString();
	}
}
