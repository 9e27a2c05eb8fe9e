/*
 * Toggles one item button. The first click shows its check mark and selects the item in
 * ItemManager, the next click clears both, and so on. The toggle state lives in this component, so
 * it must stay in step with ItemManager's flags. ItemIndex is 1-based and also picks the check
 * mark g_Check[ItemIndex - 1].
 */
using UnityEngine;

public class ItemSelect : MonoBehaviour
{
    public int ItemIndex;
    public ItemManager _itemManager;
    public MainManager _mainManager;
    public GameObject[] g_Check = new GameObject[Global.MaxItemCount];
    bool bItemSelectState;

    void Awake()
    {
        
    }

    // Use this for initialization
	void Start ()
	{
	    bItemSelectState = false;
	}

    void OnClick()
    {
        SetSelect(ItemIndex);        
    }

    public void SetSelect(int _itemIndex)
    {
        if (!bItemSelectState)
        {
            bItemSelectState = true;
            g_Check[ItemIndex - 1].SetActive(true);
            _itemManager.ItemDescription(_itemIndex);
        }
        else
        {
            
            bItemSelectState = false;
            g_Check[ItemIndex - 1].SetActive(false);
            _itemManager.ItemSelectClear(_itemIndex);
        }
    }

    void AllCheckDisable()
    {
        for (int i = 0; i < Global.MaxItemCount; i++)
        {
            g_Check[i].SetActive(false);
        }
    }
}
