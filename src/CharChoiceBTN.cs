/*
 * Confirms the browsed character. A locked one opens popup 2. Otherwise the character is sent to
 * the server as equipped, stored in Global.PLAYER_EQUIP_INDEX, given the confirm mark, and the
 * list closes.
 */
using UnityEngine;

public class CharChoiceBTN : MonoBehaviour 
{
	public CharSelect _charSelect;
	public CharChange _charChange;

	public CharSelect[] _AllCharSelect = new CharSelect[Global.MaxCharacterCount];

	void OnClick()
	{
		Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
		SetCharChoice();
	}

	void SetCharChoice()
	{		
		// Character indices are 1-based, hence the -1 into the array.
		if(_AllCharSelect[Global.m_iCurrentCharacterIndex-1].e_charState == CharSelect.CharState.LOCK)
		{
			PopupManager.Instance.ShowPopup(2, true);
		}
		else
		{
			UserInfo.Instance.m_packet_EquipedCharacter.input_CharacterUID = Global.m_iCurrentCharacterIndex;
			WebLink_Game.Instance.EquipedCharacter();

			Global.PLAYER_EQUIP_INDEX = Global.m_iCurrentCharacterIndex;
			_charSelect.CheckConfirmImage(Global.PLAYER_EQUIP_INDEX);
			Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("equip");
			_charChange.ExitCharacterChange();
		}
	}
}
