/*
 * Drives one entry of the character list and, through shared statics and Global, the preview panel
 * that every entry feeds. A click stores this entry's name and price, and sets the buy or equip
 * label and price UI from its lock state. It then updates the feature text and check mark, and
 * rebuilds the 3D preview with its stats. Character indices are 1-based, while the arrays are
 * 0-based and sized by Global.MaxCharacterCount, so each lookup subtracts one. Stats come from the
 * preview model's CharValueInfo, indexed by the level that GameInfo_Cs holds for the current
 * character.
 */
using UnityEngine;
using System.Collections.Generic;
public class CharSelect : MonoBehaviour 
{
	enum CharacterKind
	{
		NONE = 0,
		KNIGHT01 = 1, ARCHER01 = 2, WIZARD01 = 3, KNIGHT02 = 4, ARCHER02 = 5, WIZARD02 = 6, KNIGHT03 = 7,
	}

	public enum CharState
	{
		LOCK = 0, UNLOCK = 1
	}

	/// <summary>
	/// These statics are shared by every entry: the last clicked entry's name and price, and the
	/// next level-up price, which CurrencyManager reads for its gold countdown.
	/// </summary>
	public static string m_szCurrentSelect_CharacterName;
	public static int m_iCurrentSelect_CharacterPrice;
	public static int CurrentBuyPrice;
	public int CharIndex;
	public int Character_Price;
	public string CharacterName;
	public string ThumbNail_Name;
	
	public GameObject PlayerParent;
	public GameObject g_UiLevelUp;
	public GameObject g_UiLockInfo;
	public UISprite g_UiThumb;
	public UISprite g_FeatureIcon;
	public GameObject[] g_Check = new GameObject[Global.MaxCharacterCount];
	public GameObject[] g_Check_Confirm = new GameObject[Global.MaxCharacterCount];
	public GameObject[] g_Player = new GameObject[Global.MaxCharacterCount];
	GameObject CurrentSelectPlayer;
	/// <summary>
	/// ChargingRange_Info hides only slot i of entry i in _mainManager.All_charSelect. It then
	/// shows slot index-1 of the entry it was called on, if that slot is assigned.
	/// </summary>
	public GameObject[] g_Charging_Info = new GameObject[Global.MaxCharacterCount];
	public int CharStateType;
	public UILabel lbl_BuyText;
	
	public UILabel lbl_Name;
	public UILabel lbl_Damage;
	public UILabel lbl_Hp;
	public UILabel lbl_AttackSpeed;
	public UILabel lbl_LevelUp;
	public UILabel lbl_NextDamage;
	public UILabel lbl_NextHp;
	public UILabel lbl_NextAttackSpeed;
	public UILabel lbl_Char_Feature;
	public UILabel lbl_FeatureTitle;
	public UILabel lbl_FeatureTitle2;

	public MainManager _mainManager;

	CharValueInfo _charValue;

	Dictionary<int, lst_CharacterList> Lst_Char;

	public CharState e_charState = CharState.LOCK;

	void Awake()
	{
		Lst_Char = UserInfo.Instance.m_packet_GetCharacterList.GetLst();		
	}

	void OnClick()
	{	
		Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("equip");
		SetSelect(CharIndex);
		ChargingRange_Info(CharIndex);
	}

	public void CheckConfirmImage(int _charIndex)
	{
		for(int i = 0; i<Global.MaxCharacterCount; i ++)
		{
			g_Check_Confirm[i].SetActive(false);
		}
		// Clears every confirm mark and then lights slot _charIndex-1, so one mark shows. An index
		// of 0 or above the count throws.
		g_Check_Confirm[_charIndex-1].SetActive(true);
	}

	public void SetSelect(int _charIndex)
	{
		m_szCurrentSelect_CharacterName= CharacterName;
		m_iCurrentSelect_CharacterPrice = Character_Price;

		if(e_charState == CharState.UNLOCK)
		{
			lbl_BuyText.text = Cs_Localization.Instance.GetText(181) ;// "[C1C9FD]EQUIP";
			_mainManager.ShowCharacterPriceUI(false);
		}
		else
		{
			lbl_BuyText.text = Cs_Localization.Instance.GetText(8) ;// "[C1C9FD]BUY!!!";
			_mainManager.ShowCharacterPriceUI(true);
		}
		AllCheckDisable();

		//캐릭터 설명란 변경
		SetCharacterFeatureText(_charIndex);
		// This must be written before SetPlayerView, whose PlayerDataLoad reads it to pick the
		// level and the name.
		Global.m_iCurrentCharacterIndex = _charIndex;
		g_Check[_charIndex-1].SetActive(true);
		SetPlayerView(_charIndex-1);
	}
	
	public void MainLockStateUI()
	{
		g_UiLevelUp.SetActive(true);
		g_UiLockInfo.SetActive(false);
	}

	public void SetLockStateUI(int _charIndex)
	{
		g_UiLockInfo.SetActive(true);
		g_UiLevelUp.SetActive(false);
	}

	public void SetCharacterFeatureText(int _charIndex)
	{
		string tempStr = string.Empty;
		// Indices 1 to 3 show title text 191, with no icon and no feature text. Indices 4 to 7
		// clear the title and show skill icon 01 to 04 with texts 114 to 117. Any other index
		// leaves the title and icon unchanged and empties the feature text.
		switch(_charIndex)
		{
		case 1:
			lbl_FeatureTitle2.text = Cs_Localization.Instance.GetText(191);
			g_FeatureIcon.gameObject.SetActive(false);
			tempStr = string.Empty;
			break;
		case 2:
			lbl_FeatureTitle2.text = Cs_Localization.Instance.GetText(191);;
			g_FeatureIcon.gameObject.SetActive(false);
			tempStr = string.Empty;
			break;
		case 3:
			lbl_FeatureTitle2.text = Cs_Localization.Instance.GetText(191);;
			g_FeatureIcon.gameObject.SetActive(false);
			tempStr = string.Empty;
			break;
		case 4:
			lbl_FeatureTitle2.text = string.Empty;
			g_FeatureIcon.gameObject.SetActive(true);
			g_FeatureIcon.spriteName = "icon_cash_skill01";
			tempStr = Cs_Localization.Instance.GetText(114);
			break;
		case 5:
			lbl_FeatureTitle2.text = string.Empty;
			g_FeatureIcon.gameObject.SetActive(true);
			g_FeatureIcon.spriteName = "icon_cash_skill02";
			tempStr = Cs_Localization.Instance.GetText(115);
			break;
		case 6:
			lbl_FeatureTitle2.text = string.Empty;
			g_FeatureIcon.gameObject.SetActive(true);
			g_FeatureIcon.spriteName = "icon_cash_skill03";
			tempStr = Cs_Localization.Instance.GetText(116);
			break;
		case 7:
			lbl_FeatureTitle2.text = string.Empty;
			g_FeatureIcon.gameObject.SetActive(true);
			g_FeatureIcon.spriteName = "icon_cash_skill04";
			tempStr = Cs_Localization.Instance.GetText(117);
			break;
		}
		lbl_Char_Feature.text = tempStr;
	}	

	void AllCheckDisable()
	{
		for(int i = 0; i <Global.MaxCharacterCount; i++)
		{
			g_Check[i].SetActive(false);
		}
	}

	//인덱스값 
	public void SetPlayerView(int index)
	{
		// Replaces the previous preview, found by its PLAYER tag, with a new copy of
		// g_Player[index]. Here index is already 0-based.
		GameObject oldObj = GameObject.FindWithTag("PLAYER");
		
		if (oldObj != null)
		{
			Destroy(oldObj);
		}
		
		CurrentSelectPlayer = Instantiate(g_Player[index]) as GameObject;
		// Global.m_gCurrentCharacter must point to the new copy before PlayerDataLoad reads its
		// CharValueInfo.
		Global.m_gCurrentCharacter = CurrentSelectPlayer;
		// The preview gets a fixed box collider and plays attack_base with its Character component
		// disabled. It sits under PlayerParent at zero local rotation and position.
		BoxCollider myCollider = CurrentSelectPlayer.AddComponent<BoxCollider>();
		C_Animation _cAnim = CurrentSelectPlayer.GetComponentInChildren<C_Animation>();
		_cAnim.PlayerAnim("attack_base");
		myCollider.size = new Vector3(0.4f, 0.5f , 0.5f);
		myCollider.center = new Vector3(0f, 0.3f, 0f);
		CurrentSelectPlayer.GetComponent<Character>().enabled = false;
		CurrentSelectPlayer.transform.parent = PlayerParent.transform;
		CurrentSelectPlayer.transform.localEulerAngles = Vector3.zero;
		CurrentSelectPlayer.transform.localPosition = Vector3.zero;
		
		//레벨업 코스트 정보를 위한 함수 호출
		PlayerDataLoad();
	}

	public void PlayerDataLoad()
	{
		// The stat arrays are read at level minus one for the current values and at level for the
		// next ones. For example, level 3 reads index 2 for current damage, HP and speed, and
		// index 3 for the next values and the price.
		_charValue = Global.m_gCurrentCharacter.GetComponent<CharValueInfo>();
		GameInfo_Cs.Instance.PlayerDataSync();
		lbl_Name.text = "Lv" + GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex-1].ToString() + ". " + Cs_Localization.Instance.m_GetCharacterName(Global.m_iCurrentCharacterIndex);

		lbl_Damage.text = _charValue.charData.Damage[GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex-1]-1].ToString();
		lbl_Hp.text = _charValue.charData.Hp[GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex-1]-1].ToString();
		lbl_AttackSpeed.text= _charValue.charData.AttackSpeed[GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex-1]-1].ToString();

		// At or above Global.CharacterMaxLevel no next entry is read. Every next label shows Max
		// and achievement 3 is reported, while CurrentBuyPrice keeps its previous value.
		if(GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex-1] >= Global.CharacterMaxLevel)
		{
			lbl_NextDamage.text = "Max";
			lbl_NextHp.text = "Max";
			lbl_NextAttackSpeed.text = "Max";
			lbl_LevelUp.text = "Max";
			AchievementManager.Instance.AchievementComplete(3);
		}
		else
		{
			lbl_NextDamage.text = _charValue.charData.Damage[GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex-1]].ToString();
			lbl_NextHp.text = _charValue.charData.Hp[GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex-1]].ToString();
			lbl_NextAttackSpeed.text= _charValue.charData.AttackSpeed[GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex-1]].ToString();
			CurrentBuyPrice = _charValue.charData.Price[GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex-1]];
			lbl_LevelUp.text = Utility.SetComma(CurrentBuyPrice);
		}
	}

	public void ChargingRange_Info(int _charIndex)
	{
		for(int i = 0; i <Global.MaxCharacterCount; i++)
		{
			_mainManager.All_charSelect[i].g_Charging_Info[i].SetActive(false);
		}

		if (_charIndex > Global.MaxCharacterCount)
		{
			return;
		}
		if(g_Charging_Info[_charIndex-1] != null)
		{
			g_Charging_Info[_charIndex-1].SetActive(true);
		}
	}
}
