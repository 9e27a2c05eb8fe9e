/*
 * Rolls optional combat abilities, each gated by a flag in Global.m_bCashCharacterAbility: a
 * chance-based defence bonus shown with a shield sound and marker, a chance-based damage
 * multiplier, and a berserker state below a share of starting HP. Each returns a neutral value (0,
 * 1 or false) when its roll fails or its flag is off, so callers can apply the result
 * unconditionally.
 */
using UnityEngine;



public class CashCharacterAbility : MonoBehaviour
{
    public static int CASH_ABILITY_DEFENCE_PROBABILITY = 20;
    public static int CASH_ABILITY_DOUBLEDAMAGE_PROBABILITY = 5;
    
    public static int CASH_ABILITY_BERSERKERMODE_HP = 40;
    public static int CASH_ABILITY_BERSERKERMODE_ACCRUECOUNT = 0;
	
	public static int CASH_ABILITY_DEFENCE_VALUE = 30;
    public static int CASH_ABILITY_DOUBLEDAMAGE_VALUE = 2;
    public static int CASH_ABILITY_BERSERKERMODE_VALUE = 50;

    private CharValueInfo _charValue;

    public int CASH_Defence(GameObject EffectDefence, GameObject DefenceImage, Transform Char_Pos)
    {
        // The probability roll is evaluated first, so it runs even when the flag at index 0 is
        // off.
        if(Global.bProbability(CASH_ABILITY_DEFENCE_PROBABILITY) &&
            Global.m_bCashCharacterAbility[0] == true)
        {
            Sound_Effect_Fourth.Instance.SOUNDPLAY_EFFECT("ItemShield");

            GameObject go = Instantiate(DefenceImage) as GameObject;
            go.transform.position = Char_Pos.position + new Vector3(0.4f, 1.3f, -0.4f);
            go.transform.localEulerAngles = new Vector3(45, 180, 0);

            if(EffectDefence != null)
            {
                EffectDefence.SetActive(true);
            }

            return CASH_ABILITY_DEFENCE_VALUE;
        }

        return 0;
    }

    public static float CASH_DoubleDamage()
    {
        if (Global.bProbability(CASH_ABILITY_DOUBLEDAMAGE_PROBABILITY) &&
            Global.m_bCashCharacterAbility[1] == true)
        {
            return CASH_ABILITY_DOUBLEDAMAGE_VALUE;
        }
        return 1;
    }
    
    public bool CASH_BerserkerMode(int _currentHP, int _startHP, GameObject EffectBerserker)
    {
        float 	BerserkerMode_HP = 0;

        // With a start HP of 253, the threshold is 101.2 and is truncated to 101 for the
        // comparison, so 101 HP triggers berserker mode and 102 does not.
        BerserkerMode_HP = _startHP * CASH_ABILITY_BERSERKERMODE_HP / 100f;

        if (_currentHP <= (int)BerserkerMode_HP &&
            Global.m_bCashCharacterAbility[3] == true)
        {
            if (EffectBerserker != null)
            {
                EffectBerserker.SetActive(true);
            }

            return true;
        }

        // Otherwise the effect is switched off, so on every call it matches the current HP state.
        if (EffectBerserker != null)
        {
            EffectBerserker.SetActive(false);
        }

        return false;
    }
}
