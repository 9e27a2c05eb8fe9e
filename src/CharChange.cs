/*
 * Switches the lobby between its main layout and the character list. A click plays a sound, opens
 * the list, and tweens the item list, this button and the start and boss buttons off-screen while
 * the select button slides in. ExitCharacterChange reverses those moves and reselects the equipped
 * character. The list object is deactivated only after its shrink tween calls
 * ExitCharacterChangeComplelete back on this object.
 */
using UnityEngine;

public class CharChange : MonoBehaviour 
{
	public GameObject g_UiItemList;
	public GameObject g_UiCharListObject;
	public GameObject g_GameStartBTN;
	public GameObject g_BossModeBTN;
	public GameObject g_Ch_SelectBTN;
	public CharSelect _charSelect;

	void OnClick()
	{
		Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("equip");
		SetCharacterChange();
	}

	void SetCharacterChange()	
	{	
		//준비 단계로 넘어가면 캐릭터 차징 실행			
		_charSelect.ChargingRange_Info(Global.m_iCurrentCharacterIndex);

		// The list must be active before ScaleTo grows it back to full size, because closing
		// deactivates it.
		g_UiCharListObject.SetActive(true);
		_charSelect.SetLockStateUI(Global.m_iCurrentCharacterIndex);
		iTween.ScaleTo(g_UiCharListObject, iTween.Hash("x",1, "y",1 , "easeType", "linear", "loopType","once", "time", 0.2, "Islocal" ,true, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		iTween.MoveTo(g_UiItemList, iTween.Hash("x",-1000, "easeType", "easeOutCirc", "loopType", "once", "time", 0.7, "Islocal" ,true, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		iTween.MoveTo(gameObject, iTween.Hash("y",-660, "easeType", "easeOutCirc", "loopType", "once", "time", 0.7, "Islocal" ,true, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		iTween.MoveTo(g_GameStartBTN, iTween.Hash("y",-660, "easeType", "easeOutCirc", "loopType", "once", "time", 0.7, "Islocal" ,true, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		iTween.MoveTo(g_BossModeBTN, iTween.Hash("y",-660, "easeType", "easeOutCirc", "loopType", "once", "time", 0.7, "Islocal" ,true, "oncomplete", string.Empty, "oncompletetarget", gameObject));
		iTween.MoveTo(g_Ch_SelectBTN, iTween.Hash("y",-322, "easeType", "easeOutCirc", "loopType", "once", "time", 0.2, "Islocal" ,true, "delay", 0f));
	}

	public void ExitCharacterChange()
	{
		// When 100 is above Global.MaxCharacterCount, ChargingRange_Info only hides every info
		// panel and returns without showing one.
		_charSelect.ChargingRange_Info(100);
		_charSelect.MainLockStateUI();

		// The list shrinks to 0.01 rather than 0. The oncomplete name must match the method below
		// exactly, or the list stays active after closing.
		iTween.ScaleTo(g_UiCharListObject, iTween.Hash("x",0.01, "y",0.01 , "easeType", "linear", "loopType","once", "time", 0.2, "Islocal" ,true, "oncomplete", "ExitCharacterChangeComplelete", "oncompletetarget", gameObject));
		
		iTween.MoveTo(g_UiItemList, iTween.Hash("x",0, "easeType", "easeOutCirc", "loopType", "once", "time", 0.35, "Islocal" ,true, "delay", 0f));
		iTween.MoveTo(gameObject, iTween.Hash("y", -203, "easeType", "easeOutCirc", "loopType", "once", "time", 0.35, "Islocal" ,true, "delay", 0f));
		iTween.MoveTo(g_Ch_SelectBTN, iTween.Hash("y", -622, "easeType", "easeOutCirc", "loopType", "once", "time", 0.35, "Islocal" ,true, "delay", 0f));
		iTween.MoveTo(g_GameStartBTN, iTween.Hash("y", -322, "easeType", "easeOutCirc", "loopType", "once", "time", 0.35, "Islocal" ,true, "delay", 0f));
		iTween.MoveTo(g_BossModeBTN, iTween.Hash("y", -322, "easeType", "easeOutCirc", "loopType", "once", "time", 0.35, "Islocal" ,true, "delay", 0f));
		// Puts the preview, labels and Global.m_iCurrentCharacterIndex back on the equipped
		// character after browsing.
		_charSelect.SetSelect(Global.PLAYER_EQUIP_INDEX);
	}
	
	void ExitCharacterChangeComplelete()
	{
		g_UiCharListObject.SetActive(false);		
	}
}
