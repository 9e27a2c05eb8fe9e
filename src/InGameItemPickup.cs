using UnityEngine;

/// <summary>
/// An item dropped by InGameItem (g_Gold, g_ItemHp_Up, g_ItemDamageUp), or boss mode's item box.
/// It acts once when the player reaches its tile. ItemType holds InGameItem's kind names: GOLD,
/// HP_UP or DAMAGE_UP; RANDOM for the item box.
/// </summary>
public class InGameItemPickup : MonoBehaviour
{
	public string ItemType = "";

	// 골드 아이템 하나의 골드
	public static int IN_GAME_ITEM_GOLD_VALUE = 10;

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag != "PLAYER")
		{
			return;
		}

		Character _character = col.gameObject.GetComponent<Character>();

		if(ItemType == "GOLD")
		{
			Global.Gold += IN_GAME_ITEM_GOLD_VALUE;
		}
		else if(ItemType == "HP_UP")
		{
			_character.PlayerIncreaseHP(InGameItem.IN_GAME_ITEM_HP_VALUE, gameObject);
		}
		else if(ItemType == "DAMAGE_UP")
		{
			_character.PlayerDamageUp();
		}
		else if(ItemType == "RANDOM")
		{
			// Boss mode's item box (Game_Boss.g_RandomItem): one of the two play items, and one
			// more item for the boss score.
			GameObject.Find("GameManager_Boss").GetComponent<Game_Boss>()._bossScore.iStack_ItemScore++;
			if(Random.Range(0, 2) == 0)
				_character.PlayerIncreaseHP(InGameItem.IN_GAME_ITEM_HP_VALUE, gameObject);
			else
				_character.PlayerDamageUp();
		}

		gameObject.SetActive(false);
	}
}
