/*
 * Picks the top and bottom game background sprites for a level band from Resources, assigns them
 * to two renderers and then asks Unity to unload assets no longer referenced.
 */
using UnityEngine;

public class GamePlay_Setting : MonoBehaviour {

	[SerializeField] SpriteRenderer SpR_GameBG_top;
	[SerializeField] SpriteRenderer SpR_GameBg_bottom;
	
	void Start () {

		// ゲーム背景の設定
		Set_Bacground(0);

	}

	public void Set_Bacground(int mNowLevel = 0){
		// A value below 1 falls back to the current level minus one, and each band covers 15
		// levels: current level 20 gives 19, then 19/15+1 = 2, which loads "GamePlay_BG/2" and
		// "GamePlay_BG/2.1"; zero or less gives band 1.
		int mLevel = 1 > mNowLevel ? GlobalData.GetCurrentLevel() - 1: mNowLevel;
			mLevel = 0 >= mLevel ? 1 : (mLevel / 15)+1;

		string GamePlayBGTx_top = "GamePlay_BG/" + mLevel.ToString() ;
    string GamePlayBGTx_bottom = "GamePlay_BG/" + mLevel.ToString() + ".1";

		Sprite D_Sp = (Sprite)Resources.Load(GamePlayBGTx_top, typeof(Sprite));

		SpR_GameBG_top.sprite = D_Sp;
		D_Sp= null;	// 暗黙的に開放

		D_Sp = (Sprite)Resources.Load(GamePlayBGTx_bottom, typeof(Sprite));
		SpR_GameBg_bottom.sprite = D_Sp;
		D_Sp = null;	// 暗黙的に開放

		Resources.UnloadUnusedAssets();

	}
}
