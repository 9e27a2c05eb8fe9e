/*
 * Runs a three-tab shop screen and the static currency exchanges behind it. On a left click,
 * Update raycasts from the UI camera and uses the clicked object's name to show one tab with its
 * panel and hide the other two. The package tab also requests the character list and marks
 * packages already owned. SetBuyGold spends cubes for gold and SetBuyCube credits bought cubes,
 * both adding a bonus for the two largest amounts.
 */
using UnityEngine;

public class ShopManager : MonoBehaviour {

	public GameObject	g_UiGoldTap;
	public GameObject	g_UiJewelTap;
	public GameObject	g_UiPackageTap;
	
	public GameObject	g_UiGoldPanel;
	public GameObject	g_UiJewelPanel;
	public GameObject	g_UiPackagePanel;
	
	public GameObject[]	g_Package_Buy_Chk = new GameObject[4];
	
	private GameObject Target;
	
	public static string INAPP_CODE_CUBE_10		= "com.lorberen.blitz.cube10";
	public static string INAPP_CODE_CUBE_30		= "com.lorberen.blitz.cube30";
	public static string INAPP_CODE_CUBE_50		= "com.lorberen.blitz.cube50";
	public static string INAPP_CODE_CUBE_100	= "com.lorberen.blitz.cube100";
	
	public static int BuyCube_JewelValue_01	= 10;
	public static int BuyCube_JewelValue_02	= 30;
	public static int BuyCube_JewelValue_03	= 50;
	public static int BuyCube_JewelValue_04	= 100;

	public static int BuyGold_JewelValue_01	= 9;
	public static int BuyGold_JewelValue_02	= 27;
	public static int BuyGold_JewelValue_03	= 45;
	public static int BuyGold_JewelValue_04	= 99;
	
	public static int BuyGoldValue_01		= 13000;
	public static int BuyGoldValue_02		= 39000;
	public static int BuyGoldValue_03		= 65000;
	public static int BuyGoldValue_04		= 130000;

	public static string m_szCurrentCashItem	= string.Empty;

	public static int m_iCubeCount;
	public static int m_iGoldCount;

	public static int iPackageEnableFlag;
	
	#region MonoBehaviour Methods

	void Update()
	{
		
		// GetClickObject keeps returning the last hit object on later frames, so the matching tab
		// method runs every frame; the activeSelf checks and iPackageEnableFlag keep repeated
		// calls from redoing the switch.
		if(GetClickObject() != null)
		{
			if(GetClickObject().name == "tap_gold")
			{
				iPackageEnableFlag = 0;
				GoldEnable();
			}
			else if(GetClickObject().name == "tap_cash")
			{
				iPackageEnableFlag = 0;
				JewelEnable();
			}
			else if(GetClickObject().name == "tap_package")
			{
				// iPackageEnableFlag is 0 when the package tab must be opened, 1 to trigger
				// opening, and -1 once opened, so the list request runs once until another tab
				// resets it to 0.
				if(iPackageEnableFlag == 0) iPackageEnableFlag = 1;
				PackageEnable();
			}
		}
	}
	
	GameObject GetClickObject()
	{
		if(Input.GetMouseButtonDown(0)) 
		{
			Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// Only colliders within 100 units are hit; a miss keeps the previous Target.
			if(Physics.Raycast(ray, out hit, 100)) 
			{
				Target = hit.collider.gameObject;
			}
		}
		return Target;
	}

	#endregion
	
	#region Public Methods
	
	public void GoldEnable()
	{
		if(!g_UiGoldTap.activeSelf)
		{
			g_UiGoldTap.SetActive(true);
			g_UiGoldPanel.SetActive(true);
			
			g_UiJewelTap.SetActive(false);
			g_UiJewelPanel.SetActive(false);
			
			g_UiPackageTap.SetActive(false);
			g_UiPackagePanel.SetActive(false);
		}
	}
	
	public void JewelEnable()
	{
		if(!g_UiJewelTap.activeSelf)
		{
			g_UiJewelTap.SetActive(true);
			g_UiJewelPanel.SetActive(true);
			
			g_UiGoldTap.SetActive(false);
			g_UiGoldPanel.SetActive(false);
			
			g_UiPackageTap.SetActive(false);
			g_UiPackagePanel.SetActive(false);
		}
	}
	
	public void PackageEnable()
	{
		if(iPackageEnableFlag == 1)
		{
			iPackageEnableFlag = -1;
			WebLink_Game.Instance.GetCharacterList();
			g_UiPackageTap.SetActive(true);
			g_UiPackagePanel.SetActive(true);
			
			g_UiGoldTap.SetActive(false);
			g_UiGoldPanel.SetActive(false);
			
			g_UiJewelTap.SetActive(false);
			g_UiJewelPanel.SetActive(false);
			for(int index = 0; index < 4; index++)
			{
				// Each of the four slots shows its purchased marker when the character list flags
				// that character as owned.
				if(UserInfo.Instance.m_packet_GetCharacterList.bHaveCharacterChk[index]) g_Package_Buy_Chk[index].SetActive(true);
				else g_Package_Buy_Chk[index].SetActive(false);
			}
		}
	}
	
	public static void SetBuyGold(int _sellJewej,int _buyGold)
	{
		// Refuses with popup 12 when the cube balance would go negative.
		if(UserInfo.Instance.MY_CUBE - _sellJewej < 0)
		{
			PopupManager.Instance.ShowPopup(12,true);
			return;
		}
		
		float fBonusRate	= 0;
		
		// Bonus tiers: 65000 earns 10% and 130000 earns 15%, so 130000 credits 130000 + 19500 =
		// 149500 gold.
		if(_buyGold == 65000) fBonusRate = 0.1f;
		else if(_buyGold == 130000) fBonusRate = 0.15f;
		else fBonusRate	=	0;
		
		UserInfo.Instance.MY_GOLD	+= (int)(_buyGold + (float)_buyGold * fBonusRate);
		UserInfo.Instance.MY_CUBE	-= _sellJewej;
	
		// Only the highest gold tier reached completes an achievement on this call.
		if(UserInfo.Instance.MY_GOLD > 999999)
		{
			AchievementManager.Instance.AchievementComplete(25);
		}
		else if(UserInfo.Instance.MY_GOLD > 99999)
		{
			AchievementManager.Instance.AchievementComplete(24);
		}
		else if(UserInfo.Instance.MY_GOLD > 9999)
		{
			AchievementManager.Instance.AchievementComplete(23);
		}
		
		m_iCubeCount			= 0;
		m_iGoldCount			= 0;
	}
	
	public static void SetBuyCube(int _buyJewel)
	{
		float fBonusRate	= 0;
		
		// No balance check here; 50 cubes credit 55 and 100 credit 115.
		if(_buyJewel == 50)
			fBonusRate = 0.1f;
		else if(_buyJewel == 100)
			fBonusRate = 0.15f;
		else
			fBonusRate = 0;
		
		UserInfo.Instance.MY_CUBE	+= (int)(_buyJewel + (float)_buyJewel * fBonusRate);
		m_iCubeCount			= 0;
		m_iGoldCount			= 0;
	}
		
	#endregion
}
