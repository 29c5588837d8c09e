using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour {

	[SerializeField]protected string ItemID;

	public void	Set_ItemData(){
		Vi_Set_ItemData();
	}

	protected virtual void Vi_Set_ItemData(){
	}

	public void	Set_moneyData(){
		Vi_Set_moneyData();
	}

	protected virtual void Vi_Set_moneyData(){
	}

	/// <summary>
	/// Start fills the item data and the price.
	/// </summary>
	void Start () {
		Set_ItemData();
		Set_moneyData();
	}
}
