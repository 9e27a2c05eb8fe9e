/*
 * Attaches a character's stat table, index, level and name to a GameObject.
 */
using UnityEngine;

public class CharValueInfo : MonoBehaviour
{
    public CharacterData  charData;
    public int 				C_Index;
    public int 				Level;
    public string 			Name;
}
