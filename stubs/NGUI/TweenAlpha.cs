// Stand-in for NGUI's TweenAlpha: fades a widget when enabled (no drawing here, so it only keeps its enabled state).
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
}
