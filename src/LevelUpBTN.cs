/*
 * Levels up the currently shown character when clicked. After a short delay it syncs player data
 * and sends the level-up request. On success it plays an attack animation, a sound and a spawned
 * effect, then refreshes character data and reloads every selection slot.
 */
using UnityEngine;
using System.Collections;

public class LevelUpBTN : MonoBehaviour 
{
    // 레벨업 책 이펙트
    public GameObject g_LevelUpEffect;

    public CharSelect[] _charSelect = new CharSelect[Global.MaxCharacterCount];
    enum CharacterKind
    {
        NONE = 0,
        KNIGHT01 = 1,
        ARCHER01 = 2,
        WIZARD01 = 3,
        KNIGHT02 = 4,
        ARCHER02 = 5,
        WIZARD02 = 6,
        KNIGHT03 = 7
    }
    public MainManager _mainManager;
    CharValueInfo _charValue;

    void OnClick()
    {
        StartCoroutine(SetLevelUp());
    }

    IEnumerator SetLevelUp()
    {
        // Waits 0.15 seconds before doing any data work.
        yield return new WaitForSeconds(0.15f);
        // 데이터 동기화
        GameInfo_Cs.Instance.PlayerDataSync();
        // 표현 캐릭터 불러오기
        _charValue = Global.m_gCurrentCharacter.GetComponent<CharValueInfo>();
        UserInfo.Instance.m_packet_CharacterLevelUp.input_CharacterUID = Global.m_iCurrentCharacterIndex;

        // The && stops at the level check, so no request is sent for a character already at
        // Global.CharacterMaxLevel. The level array is indexed by character index minus 1.
        if (GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex - 1] < Global.CharacterMaxLevel
            && WebLink_Game.Instance.CharacterLevelUp())
        {
            LevelUpMotion();
            Sound_Effect.Instance.SOUNDPLAY_EFFECT("Level_effect");
            WebLink_Game.Instance.GetCharacterList();
            GameInfo_Cs.Instance.PlayerDataSync();
            GameObject CurrentEffect = Instantiate(g_LevelUpEffect, new Vector3(20, 0, 0), Quaternion.identity) as GameObject;
            for (int i = 0; i < Global.MaxCharacterCount; i++)
            {
                _charSelect[i].PlayerDataLoad();
            }
        }
    }

    // 레벨업 스킬 모션 출력
    void LevelUpMotion()
    {
        // Faces the model forward before the animation plays, undoing any swipe rotation.
        Global.m_gCurrentCharacter.transform.localEulerAngles = Vector3.zero;
        C_Animation _charAnimation = Global.m_gCurrentCharacter.GetComponentInChildren<C_Animation>();
        _charAnimation.PlayerAnim("attack_base");
    }
}
