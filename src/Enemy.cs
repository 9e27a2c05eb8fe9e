/*
 * Runs one enemy. Its HP is scaled once in Start, a MELEE enemy walks forward each frame, and
 * touching the player deals Damage once. On death EnemyHit counts the kill and EnemyDie removes
 * the enemy from Character's shared list. EnemyDie also spawns effects and awards score in normal
 * mode or a kill stack in boss mode, then deactivates the object. The attack methods spawn
 * missiles and then tween the enemy down out of sight.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {

	#region  Enemy State
	/// <summary>
	/// The state is kept as a string and compared with the enum names "PLAY" and "DIE".
	/// </summary>
	public string EnemyState	=string.Empty;
	enum e_EnemyState{
		PLAY,
		DIE,
	}
	#endregion

	/// <summary>
	/// EnemyType holds these numbers: MELEE is 1, RANGE 2, SPLASH 3 and DISGUISE 4.
	/// </summary>
	private enum EnemyKind{
		MELEE=1,
		RANGE,
		SPLASH,
		DISGUISE
	}

	
	public int EnemyType;
	public float EnemySpeed;
	public GameObject HitEffect;
	public GameObject DestroyEffect;
	private GameObject CurrentEffect;
	
	private Transform _transform;

	public int Damage;
	public int EnemyHp;

	private InGameItem _inGameItem;
	private C_Animation	_aniMation;

	private Game _game;
	private Game_Boss _gameBoss;

	private bool bHitFlag;

	private float fIncreaseHpValue = 0.2f;

	void Awake(){
		_transform          = transform;
		_inGameItem			= GetComponent<InGameItem>();
	}

	void Start(){
		_aniMation			= _transform.GetComponentInChildren<C_Animation>();
		EnemyState			= e_EnemyState.PLAY.ToString();
		if(Global.ViewStageLevel >= 10){
			fIncreaseHpValue = 0.3f;
		}
		// For example, an EnemyHp of 50 becomes 50+15 = 65 from stage 10 on, and 50+10 = 60 below
		// it. Start runs only once per component, so re-enabling the enemy does not scale it
		// again.
		EnemyHp = EnemyHp + (int)(EnemyHp * fIncreaseHpValue);

	}

	void Update(){
		EnemyMove();
	}

	public void EnemyHit(int P_Damage){
		// A dead enemy (HP clamped to 0) takes no more hits while its die coroutine is pending, so
		// its kill counts once.
		if(EnemyHp <= 0)
			return;
		EnemyHp -= P_Damage;
		if(EnemyHp <= 0){
				EnemyHp  = 0;
				// The kill is counted at once, before the die coroutine runs.
				Game.EnemyKillCountInCrease();
				StartCoroutine(EnemyDie(0.0f));
		}
		
	}

	IEnumerator EnemyDie(float delay){
		yield return new WaitForSeconds(delay);
		EnemyState = e_EnemyState.DIE.ToString();
		// Clears the shared static target and removes this enemy from the shared enemy list.
		Character.TargetEnemy = null;
		Character.ArrayEnemy.Remove(this.gameObject);
		if(_aniMation != null){
			_aniMation.PlayerAnim("die");
		}
		collider.enabled = false;
		if(DestroyEffect !=null){
			CurrentEffect = Instantiate(DestroyEffect, _transform.localPosition, Quaternion.identity) as GameObject;
		}

		// Normal mode finds GameManager by name once and caches it. It drops the enemy's
		// InGameItem, which Awake fetched and so must be present.
		if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.NOMAL_MODE){
			if(_game == null){
				_game = GameObject.Find("GameManager").GetComponent<Game>();
			}
			_inGameItem.DropItem();
			if(_game != null){
				// The score table is indexed by stage minus one, so stage 1 reads index 0.
				_game.SetGameScore(Global.m_iDefault_MonsterKillScore[Global.ViewStageLevel - 1],this.transform.position,0);	
			}
		}else{
			if(_gameBoss == null){
				_gameBoss = GameObject.Find("GameManager_Boss").GetComponent<Game_Boss>();
			}
			_gameBoss._bossScore.iStack_MonsterKillCount++;
		}


		this.gameObject.SetActive(false);

	}

	/// <summary>
	/// Removes the enemy just as EnemyDie does, but without a kill count, effect or score.
	/// </summary>
	IEnumerator EnemyDestroy(float delay){
		yield return new WaitForSeconds(delay);
		Character.TargetEnemy = null;
		Character.ArrayEnemy.Remove(this.gameObject);
		this.gameObject.SetActive(false);
	}


	private void EnemyBurrow(float delay){
		// Moves local y to −1.2 linearly over 0.75 s after the delay, then calls EnemyActiveFlag
		// on this object to deactivate it.
		iTween.MoveTo(gameObject,iTween.Hash("y",-1.2,"easeType","linear","loopType","once","time",0.75f,"delay",delay,"Islocal",true,"oncomplete","EnemyActiveFlag","oncompletetarget",gameObject));
	}

	private void EnemyActiveFlag(){
		this.gameObject.SetActive(false);
	}


	void EnemyMove(){
		if(EnemyState == e_EnemyState.DIE.ToString()){
			return;
		}

		// Only MELEE enemies move by themselves.
		if(EnemyType == (int)(EnemyKind.MELEE)){
			_transform.Translate(0, 0, Time.deltaTime * EnemySpeed);		
		}
	}

	void OnTriggerEnter(Collider col){
		
		// DISGUISE enemies ignore every trigger, walls included.
		if(EnemyType == (int)(EnemyKind.DISGUISE)){
			
			return;
		}

		// bHitFlag is not cleared anywhere in this class, so one enemy damages the player at most
		// once.
		if(col.gameObject.tag == "PLAYER" && !bHitFlag){	
			bHitFlag = true;
			Character _character = col.gameObject.GetComponent<Character>();
			_character.PlayerHit(Damage);		
			CurrentEffect = Instantiate(HitEffect) as GameObject;
			CurrentEffect.transform.localPosition = col.gameObject.transform.localPosition + new Vector3(0f,0f,0f);
		}

		if(col.gameObject.tag == "Wall"){
			StartCoroutine(EnemyDestroy(0.0f));
		}

	}

	
	// 원거리 공격유닛이 사용하는 공격함수
	public GameObject FireMissile;
	/// <summary>
	/// Passes itself as the missile's master, then starts sinking after 0.5 s.
	/// </summary>
	public void RangeAttack(){

		if(FireMissile == null){
			return;
		}
		GameObject	tempMissile = Instantiate(FireMissile) as GameObject;
		tempMissile.transform.localPosition = _transform.localPosition;
		tempMissile.transform.localEulerAngles = new Vector3(0,0,0);
		tempMissile.GetComponent<EnemyMissile>().GetMaster(this.gameObject);
		EnemyBurrow(0.5f);
	}


	public GameObject FireMissile_Column;
	/// <summary>
	/// Checks FireMissile, the same prefab it spawns; FireMissile_Column is not used here.
	/// </summary>
	public void LineAttack(){

		if(FireMissile == null){
			return;
		}
		GameObject tempMissile = Instantiate(FireMissile) as GameObject;
		int tempAngle = 0;

		// Global.bProbability(50) picks between a yaw of 0 and 90 degrees for the missile.
		if(Global.bProbability(50)) 
			tempAngle = 0; 
		else       
			tempAngle = 90;

		Sound_Effect_Second.Instance.SOUNDPLAY_EFFECT("MonsterAttack1_1");
		tempMissile.transform.localPosition = _transform.localPosition;
		tempMissile.transform.localEulerAngles = new Vector3(0,tempAngle,0);
		EnemyBurrow(0.5f);


	}

	public void ColumnAttack(int _makeIndex){

		if(FireMissile_Column == null){
			return;
		}

		ColumnManager columnManager;

		// The column faces 90° around y from the enemy. After the 0.5 s delay and the 0.75 s
		// tween, the enemy deactivates at 1.25 s.
		GameObject tempMissile = Instantiate(FireMissile_Column) as GameObject;  
		columnManager = tempMissile.GetComponent<ColumnManager>();

		tempMissile.transform.localPosition = _transform.localPosition;
		tempMissile.transform.localEulerAngles = _transform.localEulerAngles + new Vector3(0,90,0);
		// The coroutine runs on this Enemy, so it stops when this object is deactivated.
		// StartCoroutine runs it up to its first yield before GetMaster is assigned on the next
		// line.
		StartCoroutine(columnManager.Column_TimeLag_Attack(_makeIndex));
		columnManager.GetMaster = this.gameObject;
		
		EnemyBurrow(0.5f);
	}



}
