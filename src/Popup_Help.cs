/*
 * Paged help popup: Next and Back move a page index within MoveObject_Parent, tween MoveObj to
 * that page's offset with iTween, and hide the arrow buttons on the first and last page. Each
 * opening rereads the page count and returns to the first page.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
public class Popup_Help : Popup_Main
{
	public GameObject[] MoveObject_Parent;
	int MoveObject_MAXCount;

	public GameObject goButtonBack;
	public GameObject goButtonNext;
	public GameObject MoveObj;
    
	public enum ScrollType
	{
		Horizontal,
		Vertical
	}
	public enum ScrollDirection
	{
		/// <summary>
		/// The value is used as a sign, so Normal (-1) moves the container left or up as the page
		/// index rises.
		/// </summary>
		Normal = -1,
		Reverse = 1,
	}
    
	private ScrollType scrolltype; 
	private ScrollDirection scrolldirection = ScrollDirection.Normal;

	private int MovePoint;
    
	private float WidthSize = 581f;
	private float HeightSize = 1136f;
    
	public float AnimationTime = 0.5f;
    
	protected override void Vi_PopUp_Open()
	{
		MoveObject_MAXCount = MoveObject_Parent.Length;
		MovePoint = 0;
		MoveObj_ViewSetting(MovePoint);
	}

	void OnDestroy()
	{
		iTween.Stop();
		Resources.UnloadUnusedAssets();
	}
    
	private bool ScrollAmFlg = true;
	private string stAmOncomplete = "ScrollEndAnimation";
	void ScrollPlayAnimation()
	{
		// Example: page 2 with Normal direction gives 581 * 2 * -1 = -1162.
		float MoveToPointX = WidthSize * MovePoint * (int)scrolldirection;
		float MoveToPointY = HeightSize * MovePoint * (int)scrolldirection;

		MoveObj_ViewSetting(MovePoint);
		if (ScrollAmFlg)
		{
			if (scrolltype == ScrollType.Horizontal)
			{
				iTween.MoveTo(MoveObj, iTween.Hash(
						"x", MoveToPointX, 
						"time", AnimationTime, 
						"islocal", true, 
						"oncomplete", stAmOncomplete, 
						"oncompletetarget", this.gameObject));
			} else {
				iTween.MoveTo(MoveObj, iTween.Hash(
						"y", MoveToPointY,
						"time", AnimationTime,
						"islocal", true, 
						"oncomplete", stAmOncomplete,
						"oncompletetarget", this.gameObject));
			}
		} else {
			// Without animation the container jumps straight to the horizontal offset and keeps
			// its y and z.
			MoveObj.transform.localPosition = new Vector3 (MoveToPointX, MoveObj.transform.localPosition.y, MoveObj.transform.localPosition.z);
		}
	}

	void MoveObj_ViewSetting(int ViewNo)
	{
		goButtonBack.SetActive(ViewNo == 0 ? false : true);
		// With 3 pages, index 0 hides Back and index 2 hides Next.
		goButtonNext.SetActive((ViewNo+1) == MoveObject_MAXCount ? false : true);

	}

	/// <summary>
	/// iTween calls this through the name stored in stAmOncomplete, so the two must match.
	/// </summary>
	void ScrollEndAnimation()
	{
		iTween.Stop();
	}
	public void Next()
	{
		if(MovePoint < MoveObject_MAXCount - 1)
		{
			MovePoint++;
			AudioManager.Instance._Play("SE_ButtonOK");
			ScrollPlayAnimation();
		}
	}
	public void Back()
	{
		if(MovePoint > 0)
		{
			MovePoint--;
			AudioManager.Instance._Play("SE_ButtonOK");
			ScrollPlayAnimation();
		}
	}
}
