/*
 * Sets the static unbeatable flag when an object tagged PLAYER enters this trigger.
 */
using UnityEngine;

public class IN_Unbeatable : MonoBehaviour {

	void OnTriggerEnter(Collider col){

		if (col.gameObject.tag == "PLAYER") {
				m_bUnbeatableState = true;				
				}
		}
	
	public static bool m_bUnbeatableState = false;
}
