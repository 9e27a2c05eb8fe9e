// Stand-in for NGUI's UIWidget: a sized element of the user interface (no drawing).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width = 100;
	public int height = 100;
}
