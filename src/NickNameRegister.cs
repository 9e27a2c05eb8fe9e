/*
 * On click, registers the typed nickname with the server. On success it closes the entry dialog
 * and, on a first run, opens the control-type choice.
 */
using UnityEngine;

public class NickNameRegister : MonoBehaviour 
{
    public GameObject g_UIParent;
    public GameObject g_UiOperation;
    public UIInput ipt_NicknameText;

    void OnClick()
    {
        SetNickName();
    }

    void SetNickName()
    {
        UserInfo.Instance.m_packet_RegNickName.input_NickName = ipt_NicknameText.value;
        // A failure leaves the dialog open for another try.
        if (WebLink_Account.Instance.RegNickName())
        {
            g_UIParent.SetActive(false);
            if (Global.OPERATION_TYPE_INDEX <= 0)
            {
                // As in MainManager.Start: OperationBTN.OnEnable reads this value minus one as an index.
                Global.OPERATION_TYPE_INDEX = 1;
                g_UiOperation.SetActive(true);
            }
        }
    }
}
