/*
 * Keeps the shown gold and jewel counts falling toward the real amounts, then snaps each one to
 * the real amount once it is reached.
 */
using UnityEngine;

public class CurrencyManager : MonoBehaviour 
{
	public UILabel lbl_Gold;
	public UILabel lbl_Jewel;

	float upMaxGold;
	float upMaxJewel;

	void Start()
	{
		upMaxGold = UserInfo.Instance.MY_GOLD;
		upMaxJewel = UserInfo.Instance.MY_CUBE;
	}

	void Update()
	{ 
	}

	void SetLabelMaxCurrency()
	{
		if(UserInfo.Instance.MY_GOLD < upMaxGold)
		{
			// Gold drops at 2.5 times CharSelect.CurrentBuyPrice per second, so a price of 1,000
			// drops 2,500 a second. Jewels drop by 1.7 times their own shown value per second.
			upMaxGold -= (Time.deltaTime * (2.5f * CharSelect.CurrentBuyPrice));
		}
		else 	{	upMaxGold = UserInfo.Instance.MY_GOLD;	}

		lbl_Gold.text = Utility.SetComma((int)upMaxGold);

		if(UserInfo.Instance.MY_CUBE < upMaxJewel)
		{
			upMaxJewel -= (Time.deltaTime * (1.7f * upMaxJewel));
		}
		else 	{	upMaxJewel = UserInfo.Instance.MY_CUBE;	}
		
		lbl_Jewel.text = Utility.SetComma((int)upMaxJewel);
	}
}
