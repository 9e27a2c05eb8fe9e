using UnityEngine;

/// <summary>
/// One arrow of the virtual pad (g_OperationPad_LEFT / g_OperationPad_RIGHT). A tap moves the
/// player one cell toward m_szDirection: "up", "down", "left" or "right".
/// </summary>
public class PadButton : MonoBehaviour
{
	public string m_szDirection;

	void OnClick()
	{
		Global.m_gCurrentCharacter.GetComponent<Character>().VirtualPadMode(m_szDirection);
	}
}
