/*
 * Each instance is one of three control-type buttons that share the same check marks. Enabling a
 * button shows the stored choice, and clicking stores a new one. Type 1 sets swipe control; types
 * 2 and 3 both set pad.
 */
using UnityEngine;

public class OperationBTN : MonoBehaviour 
{
    private const int AllTypeCount = 3;
    public int typeIndex;
    public GameObject[] g_Chk = new GameObject[AllTypeCount];

    void OnClick()
    {
        ButtonSelect();
    }

    void OnEnable()
    {
        // Global.OPERATION_TYPE_INDEX must be 1 to 3 here, or the lookup throws
        // IndexOutOfRangeException; callers set it to 1 before enabling.
        g_Chk[Global.OPERATION_TYPE_INDEX - 1].SetActive(true);
        switch (Global.OPERATION_TYPE_INDEX)
        {
            case 1:
                OptionManager.Instance.e_ControlType = OptionManager.E_ControlType.SWIPE;
                break;
            case 2:
                OptionManager.Instance.e_ControlType = OptionManager.E_ControlType.PAD;
                break;
            case 3:
                OptionManager.Instance.e_ControlType = OptionManager.E_ControlType.PAD;
                break;
            default:
                break;

        }
    }

    void ButtonSelect()
    {
        Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("Click02");
        
        AllChkHide();

        // Stored globally so the next OnEnable and other screens read the same choice.
        Global.OPERATION_TYPE_INDEX = typeIndex;

        switch (typeIndex)
        {
            case 1:
                OptionManager.Instance.e_ControlType = OptionManager.E_ControlType.SWIPE;
                break;
            case 2:
                OptionManager.Instance.e_ControlType = OptionManager.E_ControlType.PAD;
                break;
            case 3:
                OptionManager.Instance.e_ControlType = OptionManager.E_ControlType.PAD;
                break;
            default:
                break;

        }

        g_Chk[typeIndex - 1].SetActive(true);
        // Refreshes the option text only when the options window instance exists, which is found
        // by its clone name.
        if (GameObject.Find("OptionUI(Clone)") != null)
        {
            OptionManager.Instance.SetOperationText();
        }
    }

    void AllChkHide()
    {
        for (int i = 0; i < AllTypeCount; i++)
        {
            g_Chk[i].SetActive(false);
        }
    }
}
