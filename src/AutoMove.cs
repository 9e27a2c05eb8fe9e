/*
 * Moves the object each frame along its local x, y or z axis, as strDir chooses, at fMoveSpeed
 * units per second. Any other strDir leaves it still.
 */
using UnityEngine;

public class AutoMove : MonoBehaviour {

	public string strDir;
	public float fMoveSpeed;

	void Update () {
		SetMove();
	}

	void SetMove(){
		if(strDir == "x"){
			transform.Translate(fMoveSpeed*Time.deltaTime,0,0);
		}
		if(strDir == "y"){
			transform.Translate(0,fMoveSpeed*Time.deltaTime,0);
		}
		if(strDir == "z"){
			transform.Translate(0,0,fMoveSpeed*Time.deltaTime);
		}	
	}
}
