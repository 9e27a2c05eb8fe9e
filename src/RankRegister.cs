/*
 * Saves the name typed into the rank input under the slot chosen by RankManager.m_iNewRankNum,
 * then swaps the input UI for the refreshed rank list.
 */
using UnityEngine;

public class RankRegister : MonoBehaviour {
	
	public GameObject	g_UiRankInput;
	
	public UIInput		ipt_RankName;
	
	private GameObject	g_UiRank;

	private string[]	szScore = new string[5]{"Score01","Score02","Score03","Score04","Score05"};
	private string[]	szRankName = new string[5]{"RankName01","RankName02","RankName03","RankName04","RankName05"};
	private string		InputRankName; 
	
	private RankManager	_rankManager;
	
	#region MonoBehaviour Methods
	
	#endregion

	#region Private Methods
	void OnClick(){
		Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
		SetRankRegister();
	}
	
	void SetRankRegister()
	{
		InputRankName = ipt_RankName.value;
		// A blank entry is stored as "YOU" so the slot never holds an empty name.
		if(InputRankName == null || InputRankName == string.Empty)
		{
			InputRankName = "YOU";	
		}
		PlayerPrefs.SetString(szRankName[RankManager.m_iNewRankNum],InputRankName);
		// Reset only after the key lookup above, which needs the slot index in 0..4.
		RankManager.m_iNewRankNum = 0;
		g_UiRank = GameObject.Find("RankManager").transform.FindChild("RankUI").gameObject;
		_rankManager = GameObject.Find("RankManager").GetComponent<RankManager>();
		g_UiRank.SetActive(true);
		_rankManager.RankLabelSetting();
		g_UiRankInput.SetActive(false);
	}
	
	
	#endregion
}
