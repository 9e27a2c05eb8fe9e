/*
 * On click, requests the world ranking for the list's game ID, then reloads the list.
 */
using UnityEngine;

public class RankReflash : MonoBehaviour
{
    void OnClick()
    {
        SetReflash();
    }

    void SetReflash()
    {
        WebLink_Game.Instance.GetWorldRankingList(_rankList.GameID);
        _rankList.GetRankList();
    }
    public RankLst _rankList;
}
