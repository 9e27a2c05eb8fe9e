/*
 * Closes a window on click by playing a click sound, calling SOUNDEFFECT_ON, and destroying the
 * window instead of hiding it.
 */
using UnityEngine;

public class WindowDestroy : MonoBehaviour {

	public GameObject g_Window;

	private void OnClick()
	{
		Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT ("click03");
		Sound_Effect_Nine.Instance.SOUNDEFFECT_ON ();
		Destroy (g_Window);
	}

}
