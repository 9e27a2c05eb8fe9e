using UnityEngine;
using System.Collections;

/// <summary>
/// The player's HP gauge, on the "Progress Bar_Heart01" progress bar (its UISlider) with the
/// child "Label_Hp". Character starts GageDecline/GageIncrease on itself after each HP change.
/// </summary>
public class Heart : MonoBehaviour
{
	UISlider	slider_Hp;
	UILabel		lbl_Hp;

	// Share of the full gauge moved per second.
	float		fGageSpeed = 1.5f;

	// Both coroutines run toward the latest HP, so a heal during a fall does not fight it.
	float		fTargetGage = 1.0f;
	int			iTargetHp;
	int			iMaxHp;

	void Awake()
	{
		slider_Hp	= GetComponent<UISlider>();
		lbl_Hp		= transform.FindChild("Label_Hp").GetComponent<UILabel>();
	}

	public IEnumerator GageDecline(int _currentHp, int _maxHp, int _damage)
	{
		SetTarget(_currentHp, _maxHp);

		while(slider_Hp.value > fTargetGage)
		{
			slider_Hp.value -= fGageSpeed * Time.deltaTime;

			if(slider_Hp.value < fTargetGage)
			{
				slider_Hp.value = fTargetGage;
			}
			SetHpLabel();

			yield return null;
		}
		SetHpLabel();
	}

	public IEnumerator GageIncrease(int _currentHp, int _maxHp, int _increaseHp)
	{
		SetTarget(_currentHp, _maxHp);

		while(slider_Hp.value < fTargetGage)
		{
			slider_Hp.value += fGageSpeed * Time.deltaTime;

			if(slider_Hp.value > fTargetGage)
			{
				slider_Hp.value = fTargetGage;
			}
			SetHpLabel();

			yield return null;
		}
		SetHpLabel();
	}

	/// <summary>
	/// Character passes HP before its own clamp (below 0 after a hit, above the max after a
	/// heal), so it is clamped here.
	/// </summary>
	void SetTarget(int _currentHp, int _maxHp)
	{
		iTargetHp	= _currentHp;
		iMaxHp		= _maxHp;

		if(iTargetHp < 0)
		{
			iTargetHp = 0;
		}
		if(iTargetHp > iMaxHp)
		{
			iTargetHp = iMaxHp;
		}
		fTargetGage = (float)iTargetHp / (float)iMaxHp;
	}

	/// <summary>
	/// The label follows the gauge while it moves and shows the exact HP once it arrives.
	/// </summary>
	void SetHpLabel()
	{
		int iShowHp = iTargetHp;

		if(slider_Hp.value != fTargetGage)
		{
			iShowHp = (int)(slider_Hp.value * iMaxHp);
		}
		lbl_Hp.text = iShowHp + "/" + iMaxHp;
	}
}
