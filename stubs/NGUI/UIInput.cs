// Stand-in for NGUI's UIInput: a text field holding what the user typed.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public string value = "";
}
