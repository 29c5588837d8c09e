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
	/// Start fills only the price. Item data needs an explicit Set_ItemData call.
	/// </summary>
	void Start () {
		Set_moneyData();
	}
}
