/*
 * Handles the OK button of the shared popup window. It plays a click, calls
 * Sound_Effect_Nine.SOUNDEFFECT_ON, and then acts on PopupManager.m_iMessageIndex, the id of the
 * popup being shown. Many ids only hide the window. Others quit the app, buy the browsed character
 * or a package through WebLink_Store, open the shop on its gold or jewel tab, refresh common info,
 * or request a cash item.
 */
using UnityEngine;

public class Popup_OK : MonoBehaviour 
{
	public GameObject g_Window;

	void OnClick()
	{
		Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
		Sound_Effect_Nine.Instance.SOUNDEFFECT_ON();
		SetPopupEvent();
	}

	void SetPopupEvent()
	{
		switch(PopupManager.m_iMessageIndex)
		{
			case 1:	
				HidePopup();
				Application.Quit();
				break;						
			case 2:
				HidePopup();
				// Buys the character browsed in the list. StorePurchase's result decides whether
				// the local success step runs.
				UserInfo.Instance.m_packet_StorePurchase.input_StoreID = GetBuyCharacterStoreID(Global.m_iCurrentCharacterIndex);
				if(WebLink_Store.Instance.StorePurchase())
				{
					GameInfo_Cs.Instance.CharacterBuySuccess();
				}
				break;
			case 11:
				{
					HidePopup();
					// ShopUI is reached through the found manager's transform because
					// GameObject.Find does not return inactive objects.
					ShopManager _shopManager = GameObject.Find("ShopManager").GetComponent<ShopManager>();
					_shopManager.gameObject.transform.FindChild("ShopUI").gameObject.SetActive(true);
					_shopManager.GoldEnable();
				}
				break;
			case 12:
				{
					HidePopup();
					ShopManager _shopManager = GameObject.Find("ShopManager").GetComponent<ShopManager>();
					_shopManager.gameObject.transform.FindChild("ShopUI").gameObject.SetActive(true);
					_shopManager.JewelEnable();
				}
				break;
			case 13:
				HidePopup();
				break;
			case 14:
				HidePopup();
				break;	
			case 15:
				HidePopup();
				break;
			case 50:
				HidePopup();
				if(WebLink_Store.Instance.StorePurchase())
				{					
					// The value passed is the store id minus 300, so store id 305 gives 5. On
					// success, popup 15 opens, and its OK only hides the window.
					GameInfo_Cs.Instance.Package_CharacterBuySuccess((UserInfo.Instance.m_packet_StorePurchase.input_StoreID-300));
					PopupManager.Instance.ShowPopup(15, false);
				}
				break;
			case 51:
				HidePopup();
				break;
			case 60:
				HidePopup();
				break;
			case 108:
				HidePopup();
				break;
			case 121:
				WebLink_Store.Instance.CommonInfo();
				HidePopup();
				break;
			case 122:
				HidePopup();
				break;
			case 101:
				HidePopup();
				if(WebLink_Store.Instance.StorePurchase())
				{
					Sound_Effect_Fourth.Instance.SOUNDPLAY_EFFECT("BuyGold");
				}
				break;
			case 201:
				HidePopup();
				AndroidManager.Instance.RequestCashItem(ShopManager.m_szCurrentCashItem);
				break;
			case 103:
				{
					HidePopup();
					ShopManager _shopManager = GameObject.Find("ShopManager").GetComponent<ShopManager>();
					_shopManager.gameObject.transform.FindChild("ShopUI").gameObject.SetActive(true);
					_shopManager.GoldEnable();
				}
				break;
			case 105:
				{
					HidePopup();
					ShopManager _shopManager = GameObject.Find("ShopManager").GetComponent<ShopManager>();
					_shopManager.gameObject.transform.FindChild("ShopUI").gameObject.SetActive(true);
					_shopManager.JewelEnable();
				}
				break;
			case 500:
				HidePopup();
				break;
			case 501:
				HidePopup();
				break;
			case 401:
				HidePopup();
				break;
			case 133:
				HidePopup();
				break;
			case 999:
				Application.Quit();
				HidePopup();
				break;
			case -8888:
				// 게임 시작 시 업데이트 체크 후 업데이트가 필요한 경우와 ON 업데이트가 필요한 경우의 팝업
				HidePopup();
				break;
			case 8888:
				HidePopup();
				break;
			case 13001:
				HidePopup();
				break;
			case 10005:
				HidePopup();
				break;
			case 10002:
				Application.OpenURL("market://details?id=com.lorberen.blitz");
				HidePopup();
				break;			
		}//switch
	}//set popupEvent

	/// <summary>
	/// Maps a 1-based character index to its store id. Index 1 and anything outside 2 to 7 give 0.
	/// </summary>
	int GetBuyCharacterStoreID(int _charIndex)
	{
		switch(_charIndex)
		{
		case 2:
			return UserInfo.Instance.STORE_ID_CHARACTER_02;			
		case 3:
			return UserInfo.Instance.STORE_ID_CHARACTER_03;			
		case 4:
			return UserInfo.Instance.STORE_ID_CHARACTER_04;			
		case 5:
			return UserInfo.Instance.STORE_ID_CHARACTER_05;			
		case 6:
			return UserInfo.Instance.STORE_ID_CHARACTER_06;			
		case 7:
			return UserInfo.Instance.STORE_ID_CHARACTER_07;			
		default:
			return 0;
		}
	}

	void HidePopup()
	{		
		// Only deactivates g_Window and leaves PopupManager.m_iMessageIndex unchanged.
		g_Window.SetActive(false);
	}
}
