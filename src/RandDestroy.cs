/*
 * Destroys its object after a random delay between fDestroyRandTime and fDestroyRandTime + 25
 * seconds.
 */
using UnityEngine;

public class RandDestroy : MonoBehaviour {

	public float fDestroyRandTime;
	
	void Start () {
		Destroy (gameObject, Random.Range (fDestroyRandTime, fDestroyRandTime+25f));
	}
}
