/*
 * Closes a window on click. It plays a click sound, restores time scale in normal or boss mode,
 * hides the window, then calls SOUNDEFFECT_ON.
 */
using UnityEngine;

public class WindowActiveFalse : MonoBehaviour {

	public GameObject g_Window;

	private void OnClick()
	{
		Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT ("click03");

		// Time resumes only when neither the option UI nor the pause panel exists. Other game
		// types leave time scale unchanged.
		if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.NOMAL_MODE && GameObject.Find("OptionUI(Clone)") == null && GameObject.Find("Panel_Pause") == null)
			Time.timeScale = 1f;

		else if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.BOSS_MODE && GameObject.Find("OptionUI(Clone)") == null && GameObject.Find("Panel_Pause") == null)
			Time.timeScale = 1f;

		g_Window.SetActive (false);
		Sound_Effect_Nine.Instance.SOUNDEFFECT_ON ();
	}

}
