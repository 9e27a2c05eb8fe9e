using UnityEngine;

/// <summary>
/// Aligns with the main camera once at Start; it does not follow later camera turns.
/// </summary>
public class Billboard : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.forward = Camera.main.transform.forward;
	}
	
	
}
