// Stand-in for NGUI's UIButton: the button behaviour of a clickable object (the click itself comes from UICamera).
using UnityEngine;

public class UIButton : MonoBehaviour
{
}
