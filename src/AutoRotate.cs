/*
 * Spins the object each frame about its local x, y or z Euler axis, as strDir chooses, at
 * fRotSpeed degrees per second. Any other strDir value leaves it unrotated.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour {

	public string strDir;
	public float fRotSpeed;

	void Update(){
		SetRot();
	}

	void SetRot(){
		if(strDir == "x"){
			transform.localEulerAngles += new Vector3(fRotSpeed*Time.deltaTime,0,0);
		}
		if(strDir == "y"){
			transform.localEulerAngles += new Vector3(0,fRotSpeed*Time.deltaTime,0);
		}
		if(strDir == "z"){
			transform.localEulerAngles += new Vector3(0,0,fRotSpeed*Time.deltaTime);
		}
	}

}
