/*
 * Rolls a random drop when DropItem is called and places the chosen item prefab on the tile
 * nearest this object. The roll compares against static weights out of 200, and the sound
 * singleton plays a drop sound. NearTile takes its tile list from the normal or the boss game
 * manager, depending on the current game type.
 */
using UnityEngine;

public class InGameItem : MonoBehaviour {

	private enum ItemKind
	{
		GOLD 	   = 0,
		HP_UP	   = 1,
		DAMAGE_UP  = 2,			
	}
	
	/// <summary>
	/// Holds the enum name of the last item dropped, such as "DAMAGE_UP". It keeps its previous
	/// value when a roll drops nothing.
	/// </summary>
	public string ItemType = "";

	public GameObject g_Gold;
	public GameObject g_ItemDamageUp;
	public GameObject g_ItemHp_Up;
	
	/// <summary>
	/// The drop weights are out of 200 and are read on every DropItem call, so changing them at
	/// runtime shifts the bands.
	/// </summary>
	public static int IN_GAME_ITEM_DAMAGE_DROP_PROBABLITY = 5;
	public static int IN_GAME_ITEM_HP_DROP_PROBABLITY	  = 5;
	public static int IN_GAME_GOLD_DROP_PROBABLITY		  = 20;
	public static int IN_GAME_ITEM_TIME					  = 10;
	public static int IN_GAME_ITEM_DAMAGE_VALUE			  = 50;
	public static int IN_GAME_ITEM_HP_VALUE				  = 100;
	
	public void DropItem(){
		
		// Random.Range with ints excludes the upper bound, giving 1 to 200. With the default
		// weights, 1–5 drops damage, 6–10 drops HP, 11–30 drops gold and 31–200 drops nothing:
		// 2.5%, 2.5%, 10% and 85%.
		int iRandom = Random.Range(1,201);
		int iCalcProbablity;
		GameObject g_item = null;
		iCalcProbablity = IN_GAME_ITEM_DAMAGE_DROP_PROBABLITY;

		if(iRandom <= iCalcProbablity){

			ItemType = ItemKind.DAMAGE_UP.ToString();
			Sound_Effect_Second.Instance.SOUNDPLAY_EFFECT("ItemDrop");
			g_item = (GameObject)Instantiate(g_ItemDamageUp);

			g_item.transform.localPosition = NearTile().transform.localPosition;
		} 
		else if(iRandom > iCalcProbablity  && iRandom <= iCalcProbablity+IN_GAME_ITEM_HP_DROP_PROBABLITY){
			ItemType = ItemKind.HP_UP.ToString();
			Sound_Effect_Second.Instance.SOUNDPLAY_EFFECT("ItemDrop");
			g_item = (GameObject)Instantiate(g_ItemHp_Up);
			
			g_item.transform.localPosition = NearTile().transform.localPosition;
		}
		else if(iRandom > iCalcProbablity+IN_GAME_ITEM_HP_DROP_PROBABLITY  && iRandom <= iCalcProbablity+IN_GAME_ITEM_HP_DROP_PROBABLITY+IN_GAME_GOLD_DROP_PROBABLITY){
			// In boss mode the gold band drops nothing, and no sound plays.
			if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.BOSS_MODE){
				return ;
			}
			ItemType = ItemKind.GOLD.ToString();
			Sound_Effect_Second.Instance.SOUNDPLAY_EFFECT("GoldDrop");
			g_item = (GameObject)Instantiate(g_Gold);

			g_item.transform.localPosition = NearTile().transform.localPosition;
		}
		else { 
			
		}
		
			
	}
	private GameObject NearTile()
	{		
		if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.NOMAL_MODE){
			Game game = GameObject.Find("GameManager").GetComponent<Game>();
			GameObject sNear = null;
			float fTemp = 0, nearestDistance = 0;
			if (game == null) {
				return null;
			}
			// A linear scan for the minimum distance. The strict comparison keeps the earliest
			// tile when two are equally near.
			for (int i = 0; i < game.TileCount; i++) {
				fTemp = Vector3.Distance (transform.localPosition,
			                         game.g_TileObject [i].transform.localPosition);
				if (i == 0) {
					nearestDistance = fTemp;
					sNear = game.g_TileObject [i];
				} else {
					if (nearestDistance > fTemp) {
						nearestDistance = fTemp;
						sNear = game.g_TileObject [i];
					}
				}
			}
			return sNear;
		}else if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.BOSS_MODE){
			Game_Boss gameBoss = GameObject.Find("GameManager_Boss").GetComponent<Game_Boss>();
			GameObject sNear = null;
			float fTemp = 0, nearestDistance = 0;
			if (gameBoss == null) {
				return null;
			}
			for (int i = 0; i < gameBoss.TileCount; i++) {
				fTemp = Vector3.Distance (transform.localPosition,
				                          gameBoss.g_TileObject [i].transform.localPosition);
				if (i == 0) {
					nearestDistance = fTemp;
					sNear = gameBoss.g_TileObject [i];
				} else {
					if (nearestDistance > fTemp) {
						nearestDistance = fTemp;
						sNear = gameBoss.g_TileObject [i];
					}
				}
			}
			return sNear;
		}
		return null;
	}
}
