/*
 * Forwards a click to the roulette manager, passing the inspector-set iRouletteType to
 * StartRoulette as the spin type.
 */
using UnityEngine;

public class RouletteStartBTN : MonoBehaviour {
	
	public RouletteManager _rouletteManager;
	
	public int	iRouletteType;	// 0 : login	1: play	2: bigpot
	
	#region MonoBehaviour Methods
	
	#endregion
	
	#region Private Methods
	void OnClick()
	{
		SetClick();
	}
	
	void SetClick()
	{
		_rouletteManager.StartRoulette(iRouletteType);
	}
	#endregion
}
