/*
 * Deactivates its GameObject Time seconds after each enable.
 */
using UnityEngine;
using System.Collections;

public class ActiveFalseTime : MonoBehaviour {

	public float Time;
	void OnEnable(){
		StartCoroutine(ActiveFalse());
	}

	IEnumerator ActiveFalse(){
		yield return new WaitForSeconds(Time);
		gameObject.SetActive(false);
	}
}
