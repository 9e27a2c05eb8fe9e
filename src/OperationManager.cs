/*
 * Fills the three control-type panels with localized names and descriptions each time the object
 * is enabled, so the text follows the current language.
 */
using UnityEngine;

public class OperationManager : MonoBehaviour
{
    public UILabel lbl_TypeNameA;
    public UILabel lbl_TypeNameB;
    public UILabel lbl_TypeNameC;

    public UILabel lbl_TypeMsgA;
    public UILabel lbl_TypeMsgB;
    public UILabel lbl_TypeMsgC;

    void OnEnable()
    {
        lbl_TypeNameA.text = Cs_Localization.Instance.GetText(213);
        lbl_TypeNameB.text = Cs_Localization.Instance.GetText(218);
        lbl_TypeNameC.text = Cs_Localization.Instance.GetText(222);

        // Each description joins consecutive localized lines with newline characters: four lines
        // for the first type and three for each of the others.
        lbl_TypeMsgA.text = Cs_Localization.Instance.GetText(214) + '\n' + Cs_Localization.Instance.GetText(215) + '\n' + Cs_Localization.Instance.GetText(216) + '\n' + Cs_Localization.Instance.GetText(217);
        lbl_TypeMsgB.text = Cs_Localization.Instance.GetText(219) + '\n' + Cs_Localization.Instance.GetText(220) + '\n' + Cs_Localization.Instance.GetText(221);
        lbl_TypeMsgC.text = Cs_Localization.Instance.GetText(223) + '\n' + Cs_Localization.Instance.GetText(224) + '\n' + Cs_Localization.Instance.GetText(225);
    }
}
