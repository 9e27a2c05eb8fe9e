/*
 * On enable, refreshes the control-type text and then reinitializes the option settings through
 * OptionManager; the fields are scene references.
 */
using UnityEngine;

public class OptionUI : MonoBehaviour
{
    public GameObject g_ColtrolScrollButton;
    public GameObject g_Check_BGM;
    public GameObject g_Check_EFFECT;
    public GameObject g_Check_PUSH;
    public GameObject g_ScrollCover;

    public UILabel lbl_ControlPercent;
    public UILabel lbl_TextValue;
    public UILabel lbl_OperaionText;

    void OnEnable()
    {
        OptionManager.Instance.SetOperationText();

        OptionManager.Instance.OptionInit();
    }
}
