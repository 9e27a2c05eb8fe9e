/*
 * Serializable stat tables, with one 20-entry array per stat for damage, HP, price, attack speed
 * and attack distance.
 */
using UnityEngine;

[System.Serializable()] public class CharacterData
{
	private const int MaxLevel = 20;
	
	public int[]  Damage = new int[MaxLevel];
	public int[]  Hp     = new int[MaxLevel];
	public int[]  Price  = new int[MaxLevel];

	public float[]  AttackSpeed 	= new float[MaxLevel];
	public float[]  AttackDistance  = new float[MaxLevel];
}
