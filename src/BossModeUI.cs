/*
 * Fills the boss-mode screen on start. It asks WebLink_Game to check the boss step, writes the
 * three stored boss scores with comma grouping, and tints each stage's entry label according to
 * the cleared step.
 */
using UnityEngine;

public class BossModeUI : MonoBehaviour 
{
	public UILabel lbl_BossScore_01;
	public UILabel lbl_BossScore_02;
	public UILabel lbl_BossScore_03;

	public UILabel lbl_EnterLabel01;
	public UILabel lbl_EnterLabel02;
	public UILabel lbl_EnterLabel03;
	void Start ()
	{
		WebLink_Game.Instance.ChkBossStep ();
		lbl_BossScore_01.text = Utility.SetComma(UserInfo.Instance.m_packet_CommonInfo.BossScore_01);
		lbl_BossScore_02.text = Utility.SetComma(UserInfo.Instance.m_packet_CommonInfo.BossScore_02);
		lbl_BossScore_03.text = Utility.SetComma(UserInfo.Instance.m_packet_CommonInfo.BossScore_03);	
		lbl_EnterLabel01.text = "[FFE13A]"+Cs_Localization.Instance.GetText(179);//Enter!!보스스테이지 1 입장함
		// ClearStep decides which stages get the [FFE13A] text 179. Below 2, only stage 1 gets it.
		// From 2 to below 3, stages 1 and 2 get it. At 3 or more, all three do. The remaining
		// labels get the [FF3733] text 182.
		if(UserInfo.Instance.m_packet_ChkBossStep.ClearStep < 2)
		{
			lbl_EnterLabel02.text = "[FF3733]"+Cs_Localization.Instance.GetText(182);//LOCKED!보스스테이지 2 입장 안함
			lbl_EnterLabel03.text = "[FF3733]"+Cs_Localization.Instance.GetText(182);//LOCKED!보스스테이지 3 입장 안함
		}
		else if(UserInfo.Instance.m_packet_ChkBossStep.ClearStep < 3)		
		{
			lbl_EnterLabel02.text = "[FFE13A]"+Cs_Localization.Instance.GetText(179);//Enter!!보스스테이지 2 입장함
			lbl_EnterLabel03.text = "[FF3733]"+Cs_Localization.Instance.GetText(182);//LOCKED!보스스테이지 3 입장 안함
		}
		else
		{
			lbl_EnterLabel02.text = "[FFE13A]"+Cs_Localization.Instance.GetText(179);//Enter!!보스스테이지 2 입장함
			lbl_EnterLabel03.text = "[FFE13A]"+Cs_Localization.Instance.GetText(179);//Enter!!보스스테이지 3 입장함
		}
	}
}
