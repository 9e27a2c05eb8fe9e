/*
 * Fires missiles at the character's current target no more often than once per fAttackSpeed
 * seconds and turns the helper to face that target each frame. Awake stores this object in the
 * static m_gHelper so that missiles can turn their hit effects toward it.
 */
using UnityEngine;

public class Helper : MonoBehaviour {

	private float LastTime;	
	public float fAttackSpeed;
	/// <summary>
	/// CurrentTime starts at 1000 and LastTime at 0, so the first shot fires as soon as a target
	/// exists (1000 - 0 &gt; fAttackSpeed for any smaller fAttackSpeed).
	/// </summary>
	private float CurrentTime = 1000.0f;

	public static GameObject m_gHelper;
	public GameObject g_HelperMissile;
	public GameObject g_MissileTarget;
	void Awake(){
		m_gHelper = gameObject;
	}
	// Use this for initialization
	void Start () {
				
	}
	
	// Update is called once per frame
	void Update () {
		SetHelperAttack();
	}
	void SetHelperAttack(){
		CurrentTime += Time.deltaTime;
		if(Character.TargetEnemy == null){
			return;
		}
		iTween.LookUpdate(gameObject,iTween.Hash ("looktarget", Character.TargetEnemy.transform.localPosition, "easeType", "easeOutExpo", "loopType", "once", "time", 2,"Islocal",true));
		 // CurrentTime keeps advancing while there is no target, so after a pause longer than
		 // fAttackSpeed the next shot fires at once.
		 if(CurrentTime - LastTime > fAttackSpeed){
			GameObject obj_missile = (GameObject)Instantiate(g_HelperMissile);
			obj_missile.transform.localEulerAngles = transform.localEulerAngles;
			obj_missile.transform.localPosition = g_MissileTarget.transform.position	- new Vector3(0f,0.2f,0);
			LastTime = CurrentTime;
		}
	}
}
