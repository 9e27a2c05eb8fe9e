/*
 * Drives the player character on a fixed grid. It moves one cell per swipe, arrow key or
 * virtual-pad press, fires automatically at an enemy in range, and charges a heavy shot while the
 * mouse is held. It also applies damage, shields, death, continue and timed stat changes. Awake
 * caches the components and the normal or boss game manager that the hit, death and result paths
 * call into. Start must come after Awake because it reads level stats and applies pre-game items.
 * Static fields such as ArrayEnemy, TargetEnemy, bHaveCharge and the matrix coordinates are shared
 * with other scripts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Character : MonoBehaviour
{
	/// <summary>
	/// PlayerHit applies damage only in PLAY. UNBEATABLE is set while the post-hit blink runs. DIE
	/// stops Update, FixedUpdate and pad input.
	/// </summary>
	public enum CharState
	{
		NONE,		
		PLAY,		//플레이 가능한 상태
		UNBEATABLE,	//무적상태
		DIE			//사망
	}
	
	void Awake() 
	{
		// _charValue must be cached before InitPlayer, which reads the attack stats from it.
		_transform = transform;
		_charValue = GetComponent<CharValueInfo>();
		
		InitPlayer();

		// Looks for "GameManager" first and falls back to "GameManager_Boss". GetComponent on that
		// object fills whichever of Game and Game_Boss it carries, so later code checks each for
		// null before use.
		g_GameManager = GameObject.Find("GameManager") != null ? g_GameManager = GameObject.Find("GameManager") : g_GameManager = GameObject.Find("GameManager_Boss");
		
		if(g_GameManager != null)
		{
			_game = g_GameManager.GetComponent<Game>();
			_gameBoss = g_GameManager.GetComponent<Game_Boss>();
			_cashCharAbility = g_GameManager.GetComponent<CashCharacterAbility>();
		}
		
		Global.m_gCurrentCharacter = gameObject;

		if(GameObject.Find("Progress Bar_Heart01") != null)
		{
			_heart = GameObject.Find("Progress Bar_Heart01").GetComponent<Heart>();	
			lbl_Hp = _heart.transform.FindChild("Label_Hp").GetComponent<UILabel>();
		}
		
		// ※ 꼭 들어가야 하는 코드.
		GameInfo_Cs.Instance.PlayerDataSync();
	}
	
	void Start() 
	{
		//보스 게임 시작시 보스 기다리기 체크
		m_bBossStartMoveState = false;
		m_bDummyChangeState = false;
		
		//게임에 적용할 플레이어에 대한 스테이터스 설정 (튜토리얼 적용)
		m_iCurrentDamage = _charValue.charData.Damage[GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex - 1] - 1];
		m_iCurrentHP = _charValue.charData.Hp[GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex - 1] - 1];
		
		//아이템 체크
		ItemChk();

		// Taken after ItemChk, so pre-game item bonuses count as part of the maximum. For example,
		// base HP 100 plus a recovery item gives a MaxStartHp of 100 plus the item value.
		MaxStartDamage = m_iCurrentDamage;
		MaxStartHp = m_iCurrentHP;
		
		// The target marker starts hidden. EnemySearch shows it again and reparents it onto the
		// chosen target.
		g_EnemySelect = GameObject.Find("EnemySelect");
		g_EnemySelect.SetActive(false);

		CharacterState = CharState.PLAY;
		// ArrayEnemy is static and would keep its contents across scene loads, so it is emptied
		// here before a new round.
		ArrayEnemy.Clear();
		
		_aniMation = transform.GetComponentInChildren<C_Animation>();
		AllDirReset();
		
		CurrentChargeStep = 0;
		m_iContinueCount = 0;
		
		// This is the iTween duration in seconds for one cell step, so a larger value means a
		// slower step.
		MoveSpeed = 0.1f;

		HpLabel();
		
		// Boss mode adds 1.0 to a range that already includes any range item, then rebases
		// fStartAttackDistance so buff math uses the boosted value. For example, 3.0 plus a 0.5
		// item becomes 4.5.
		if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.BOSS_MODE)
		{
			fCurrentAttackDistance += 1.0f;
			fStartAttackDistance = fCurrentAttackDistance;
		}
		else
		{
			fCurrentAttackDistance = fCurrentAttackDistance;
			fStartAttackDistance = fCurrentAttackDistance;
		}
	}
	
	/// <summary>
	/// In boss mode, input is ignored until m_bBossStartMoveState is set elsewhere; Start clears
	/// it. Direction input is read before the charge update in the same frame.
	/// </summary>
	void Update() 
	{
		if( CharacterState == CharState.DIE
			||GameInfo_Cs.Instance.bGameStateIsPlayChk() == false )
		{
			return;
		}

		if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.BOSS_MODE)
		{
			if(m_bBossStartMoveState == false)
			{
				return;
			}
		}
		
		GetDirect();
		SetCharge();
	}
	
	/// <summary>
	/// Time.deltaTime inside FixedUpdate returns the fixed step, so the missile timer advances per
	/// physics tick. Unlike Update, this path does not check the play state or the boss wait.
	/// </summary>
	void FixedUpdate()
	{
		if( CharacterState == CharState.DIE )
		{
			return;
		}

		UpdateMissile();
	}

	/// <summary>
	/// m_bAchieveMoveCheck turns true on any successful step. m_bDummyChangeState blocks firing and
	/// charging while transformed. m_iContinueCount decides which path Die takes.
	/// </summary>
	public static bool m_bAchieveMoveCheck = false;
	public static bool m_bBossStartMoveState = false;
	public static bool m_bDummyChangeState = false;
	public static int m_iContinueCount = 0;

	/// <summary>
	/// Swipe mode only. The drag is measured from MouseClickVec, which MousePosReset moves to the
	/// cursor after each step tween ends. A direction flag stays set until a new press or a
	/// different direction clears it, so a long drag gives one step per direction.
	/// </summary>
	private void GetDirect()
	{
		//마우스 조작 방식
		if(OptionManager.Instance.e_ControlType == OptionManager.E_ControlType.SWIPE)
		{
			//마우스가 처음으로 눌렸을때
			if(Input.GetMouseButtonDown(0))
			{
				AllDirReset();
				
				//마우스 대각선 체크
				bOneDir = false;
				MouseClickVec =  Input.mousePosition;	
			}
			
			//마우스가 누를떄 계속 체크
			if(Input.GetMouseButton(0))
			{
				CurrentMousePos = Input.mousePosition - MouseClickVec;
				
				// Horizontal is tested first, so a drag past both thresholds moves left or right,
				// never diagonally.
				if(CurrentMousePos.x >  Global.CONTROLVALUE_X)
					{RightMove();}
				else if(CurrentMousePos.x < -Global.CONTROLVALUE_X)
					{LeftMove();}
					
				else if(CurrentMousePos.y >  Global.CONTROLVALUE_Y)
					{UpMove();}
				else if(CurrentMousePos.y < -Global.CONTROLVALUE_Y)
					{DownMove();}
			}
		}
	}
	
	
	
	/// <summary>
	/// Clearing the flags after each move lets every arrow-key press step, even in the same
	/// direction twice.
	/// </summary>
	private void KeyboardMode()
	{
		if(Input.GetKeyDown(KeyCode.UpArrow))
			{UpMove();AllDirReset();}
		if(Input.GetKeyDown(KeyCode.LeftArrow))
			{LeftMove();AllDirReset();}
		if(Input.GetKeyDown(KeyCode.RightArrow))
			{RightMove();AllDirReset();}
		if(Input.GetKeyDown(KeyCode.DownArrow))
			{DownMove();AllDirReset();}
	}
	
	
	
	/// <summary>
	/// Repeats Update's death, play-state and boss-wait checks because UI calls reach here outside
	/// Update. Only "up", "left", "right" and "down" act; any other string does nothing.
	/// </summary>
	public void VirtualPadMode(string _dir)
	{
		if( CharacterState == CharState.DIE
			||GameInfo_Cs.Instance.bGameStateIsPlayChk() == false )
		{
			return;
		}

		if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.BOSS_MODE)
		{
			if(m_bBossStartMoveState == false)
			{
				return;
			}
		}
		
		// 조이스틱 키보드 조작
		if(_dir == "up")
			{UpMove();AllDirReset();}
		if(_dir == "left")
			{LeftMove();AllDirReset();}
		if(_dir == "right")
			{RightMove();AllDirReset();}
		if(_dir == "down")
			{DownMove();AllDirReset();}
	}
	
	
	
	private void AllDirReset()
	{
		bRightFlag = false;
		bLeftFlag = false;		
		bUpFlag = false;		
		bDownFlag = false;	
	}
	
	
	
	#region Init

	/// <summary>
	/// Tints both materials the 0.75 grey that PlayerUnbeatable restores after each blink.
	/// </summary>
	private void InitPlayer()
	{
		mat_Player.color = new Color(0.75f, 0.75f, 0.75f);
		mat_ChangeDummy.color = new Color(0.75f, 0.75f, 0.75f);

		// Cell (3,3) maps to MapPosX[3] = -0.5 and MapPosZ[3] = -0.5. The matrix numbers start at
		// (4,4) and always move with CurrentPos, so they stay one higher than it.
		CurrentPosX = 3;
		CurrentPosY = 3;

		m_iCurrentMatrix_Num_X = 4;
		m_iCurrentMatrix_Num_Y = 4;

		fCurrentAttackDistance = _charValue.charData.AttackDistance[GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex - 1] - 1];
		fStartAttackDistance = fCurrentAttackDistance;
		
		fCurrentAttackSpeed = _charValue.charData.AttackSpeed[GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex - 1] - 1];
		fStartAttackSpeed = fCurrentAttackSpeed;
	}
	
	#endregion	

	#region BasicMove

	/// <summary>
	/// The bound 7 is the last index of MapPosX. Example: from X 3, the step goes to X 4, the tween
	/// targets local x 0.0, and the character turns to face 90°.
	/// </summary>
	private void RightMove()
	{
		if(CurrentPosX >= 7)
		{
			return;
		}
		
		if(bRightFlag == false)
		{
			AllDirReset();
			bRightFlag = true;
		
			CurrentPosX += 1;

			m_bAchieveMoveCheck = true;

			CharRotate(0.0f, 90.0f, 0.0f);

			m_iCurrentMatrix_Num_X++;
			// Only local x is tweened, and "oncomplete" calls MousePosReset on this object by
			// name, so renaming that method breaks the swipe re-anchor.
			iTween.MoveTo(gameObject, iTween.Hash("x", MapPosX[CurrentPosX], "easeType", "easeOutExpo", "loopType", "once", "time", MoveSpeed, "Islocal", true,"oncomplete" , "MousePosReset" , "oncompletetarget" , gameObject));
		}
	}
	
	
	
	/// <summary>
	/// Mirror of RightMove: the lower bound is 0, and the character faces 270°.
	/// </summary>
	private void LeftMove()
	{
		if(CurrentPosX <= 0)
		{
			return;
		}

		if(bLeftFlag == false)
		{
			AllDirReset();
			bLeftFlag = true;

			CurrentPosX -= 1;

			m_bAchieveMoveCheck = true;

			CharRotate(0.0f, 270.0f, 0.0f);

			m_iCurrentMatrix_Num_X--;
			iTween.MoveTo(gameObject, iTween.Hash("x", MapPosX[CurrentPosX], "easeType", "easeOutExpo", "loopType", "once", "time", MoveSpeed, "Islocal", true,"oncomplete" , "MousePosReset" , "oncompletetarget" , gameObject));
		}
	}
	
	
	
	/// <summary>
	/// MapPosZ decreases with the index, so Up lowers CurrentPosY and raises z. From Y 3 (-0.5) the
	/// step goes to Y 2 (0.0).
	/// </summary>
	private void UpMove()
	{
		if(CurrentPosY <= 0)
		{
			return;
		}

		if(bUpFlag == false)
		{
			AllDirReset();
			bUpFlag = true;
			
			CurrentPosY -= 1;

			m_bAchieveMoveCheck = true;

			CharRotate(0.0f, 0.0f, 0.0f);

			m_iCurrentMatrix_Num_Y--;
			iTween.MoveTo(gameObject, iTween.Hash("z", MapPosZ[CurrentPosY], "easeType", "easeOutExpo", "loopType", "once", "time", MoveSpeed, "Islocal", true, "oncomplete" , "MousePosReset" , "oncompletetarget" , gameObject));
		}
	}
	
	
	
	/// <summary>
	/// The bound 5 is the last index of MapPosZ. Down raises the index, which moves toward more
	/// negative z.
	/// </summary>
	private void DownMove()
	{
		if(CurrentPosY >= 5)
		{
			return;
		}

		if(bDownFlag == false)
		{
			AllDirReset();
			bDownFlag = true;
		
			CurrentPosY += 1;

			m_bAchieveMoveCheck = true;

			CharRotate(0.0f, 180.0f, 0.0f);

			m_iCurrentMatrix_Num_Y++;
			iTween.MoveTo(gameObject, iTween.Hash("z", MapPosZ[CurrentPosY], "easeType", "easeOutExpo", "loopType", "once", "time", MoveSpeed, "Islocal", true, "oncomplete" , "MousePosReset" , "oncompletetarget" , gameObject));
		}
	}
	
	
	
	/// <summary>
	/// Re-anchors the swipe origin at the cursor so that continued dragging is measured from the
	/// new cell.
	/// </summary>
	private void MousePosReset()
	{
		MouseClickVec =  Input.mousePosition;
	}
	
	
	#endregion
	
	
	#region Fire
	
	//Missile Fire
	private void UpdateMissile() 
	{
		// Auto-fire pauses while transformed or while a charge is held. The timer also stops
		// advancing during that time.
		if(m_bDummyChangeState == true)
		{
			return;
		}
		if( bHaveCharge == true)
		{
			return;
		}

		// MissileCurrentTime starts at 1000 while MissileLastTime starts at 0, so the first check
		// passes and the first shot comes at once.
		MissileCurrentTime += Time.deltaTime;

		if(TargetEnemy == null)
			{EnemySearch();}

		//Fire시간 체크
		if(MissileCurrentTime - MissileLastTime > fCurrentAttackSpeed)
		{
			MissileFire();
			MissileLastTime = MissileCurrentTime;
		}
	}
	
	
	
	//Missile Fire 발사
	private void MissileFire()
	{
		
		// With no target, this shot only runs a search and spawns nothing, yet UpdateMissile still
		// restarts the interval.
		if(TargetEnemy == null)
		{
			EnemySearch();
		}
		else
		{
			// 적 공격사거리 오류 막기 - 처음에는 잘 잡았다가, 이후로는 계속 잡고있는 문제
			if(Vector3.Distance(_transform.position, TargetEnemy.transform.position) > fCurrentAttackDistance)
			{
				// Drops a target that has moved out of range and searches again. The missile below
				// still spawns even if no replacement is found.
				TargetEnemy = null;
				EnemySearch();
			}
			
			_aniMation.StopAnim();
			_aniMation.PlayerAnim("attack_base");
			
			GameObject CurrentMissile = Instantiate(MissileEffect) as GameObject;
			CurrentMissile.transform.localPosition = _transform.localPosition;
			
			if(TargetEnemy != null)
			{
				_transform.LookAt(TargetEnemy.transform.position);
			}
			// The attack sound is chosen by C_Index: 1, 4 and 7 use KnightAttack; 2 and 5 use
			// ArcherAttack; 3 and 6 use MagicAttack. Any other index plays no sound.
			if(GetCharacterInex() == 1 || GetCharacterInex() == 4 ||GetCharacterInex() == 7)
			{
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("KnightAttack");
			}
			else if(GetCharacterInex() == 2 || GetCharacterInex() == 5)
			{
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("ArcherAttack");
			}
			else if(GetCharacterInex() == 3 || GetCharacterInex() == 6)
			{
				Sound_Effect_Third.Instance.SOUNDPLAY_EFFECT("MagicAttack");
			}
		}
	}

	
	
	//Enemy Search
	private void EnemySearch()
	{
		// Scans the whole list without stopping, so when several enemies are in range the last one
		// in list order becomes the target. If none is in range, TargetEnemy is left as it was.
		if(ArrayEnemy.Count > 0)
		{
			for(int i=0; i<ArrayEnemy.Count; i++)
			{
				if(Vector3.Distance(_transform.position, ArrayEnemy[i].transform.position) < fCurrentAttackDistance)
				{
					TargetEnemy = ArrayEnemy[i];
					
					if(g_EnemySelect != null)
					{
						g_EnemySelect.SetActive(true);
						g_EnemySelect.transform.parent = TargetEnemy.transform;
						g_EnemySelect.transform.localPosition = Vector3.zero;
						
						// Every case uses a 0.9 scale; boss 3 also moves the marker -0.2 on local
						// z.
						if(TargetEnemy.CompareTag("BOSS") == true)
						{
							if(Game_Boss.m_iSelectBossIndex == 1)
							{
								g_EnemySelect.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
								g_EnemySelect.transform.localPosition = Vector3.zero;
							}
							else if(Game_Boss.m_iSelectBossIndex == 2)
							{
								g_EnemySelect.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
								g_EnemySelect.transform.localPosition = Vector3.zero;
							}
							else if(Game_Boss.m_iSelectBossIndex == 3)
							{
								g_EnemySelect.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
								g_EnemySelect.transform.localPosition = new Vector3(0.0f, 0.0f, -0.2f);	
							}
						}
						else
						{
							g_EnemySelect.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
						}
					}
				}
			}
		}
	}
	
	#endregion



	#region Charge

	/// <summary>
	/// Also blocked while transformed, and only this path raises the global charge counter.
	/// </summary>
	private void FireCharging(int CharIndex)
	{
		if(m_bDummyChangeState == true)
		{
			return;
		}

		// Achievement 13 fires on the first charged shot ever counted and 14 on the tenth.
		Global.CHARGING_COUNT++;
		if(Global.CHARGING_COUNT == 1)
			{AchievementManager.Instance.AchievementComplete(13);}
		if(Global.CHARGING_COUNT == 10)
			{AchievementManager.Instance.AchievementComplete(14);}
		
		// Shake strength grows with the stage reached: stage 3 gives 0.21 for 0.55 s.
		GameInfo_Cs.Instance.CamaraShake(CurrentChargeStep * 0.07f, 0.55f);
		
		GameObject CurrentMissile = Instantiate(FireMissile_Charge) as GameObject;
		CurrentMissile.transform.localPosition = _transform.localPosition;
	}

	
	
	/// <summary>
	/// Holding charges only in swipe mode, but release is handled in every mode.
	/// </summary>
	private void SetCharge()
	{
		if(m_bDummyChangeState == true)
		{
			return;
		}

		if(Input.GetMouseButton(0) && OptionManager.Instance.e_ControlType == OptionManager.E_ControlType.SWIPE)
		{
			if(Input.GetMouseButtonDown(0))
			{
				// A press starts at 1.5, the lower edge of stage 1. Because stage 1 returns early
				// in swipe mode, stage 2 needs just over 2 s of holding: 1.5 + 2.1 = 3.6.
				ChargeTime = 1.5f;
			}

			GetChagingTime();
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			ChargeTime = 0.0f;
			
			for(int i = 0; i<ChargeMaxStep; i++)
			{
				bChargeFlag[i] = false;
			}
			
			// A release fires only if some stage set bHaveCharge; otherwise it just clears the
			// timer and flags.
			if(bHaveCharge == true)
			{
				bHaveCharge = false;

				FireCharging(Global.m_iCurrentCharacterIndex);
			

				for(int i = 0; i<ChargeMaxStep; i++)
				{
					ChargeEfftect[i].SetActive(false);
				}
			}
		}
	}
	
	private float ChargeTime;
	/// <summary>
	/// Stages are above 1.5, 3.5 and 5.5 seconds, and ChargeTime is capped at 10. bChargeFlag makes
	/// each stage's sound and effect swap happen once per hold.
	/// </summary>
	public void GetChagingTime()
	{
		ChargeTime += Time.deltaTime;
			
		if(ChargeTime > 10.0f)
		{
			// Reaching the cap returns before any stage branch, so the stage 3 state set on
			// earlier frames is left as it is.
			ChargeTime = 10.0f;
			return;
		}
		else if(ChargeTime > 5.5f)
		{
			bHaveCharge = true;
			CurrentChargeStep = 3;
			
			if(bChargeFlag[2] == false)
			{
				bChargeFlag[2] = true;
				Sound_Effect_Seventh.Instance.SOUNDPLAY_EFFECT("Charge");
				ChargeEfftect[0].SetActive(false);
				ChargeEfftect[1].SetActive(false);
				ChargeEfftect[2].SetActive(true);
			}
		}
		else if(ChargeTime > 3.5f)
		{
			bHaveCharge = true;
			CurrentChargeStep = 2;

			if(bChargeFlag[1] == false)
			{
				bChargeFlag[1] = true;
				Sound_Effect_Sixth.Instance.SOUNDPLAY_EFFECT("Charge");
				ChargeEfftect[0].SetActive(false);
				ChargeEfftect[1].SetActive(true);
				ChargeEfftect[2].SetActive(false);
			}
		}
		else if(ChargeTime > 1.5f)
		{
			// 차지 충전이 잘못될때가 있어서 추가했음.
			if(OptionManager.Instance.e_ControlType == OptionManager.E_ControlType.SWIPE)
			{
				return;	
			}

			// Reached only outside swipe mode.
			bHaveCharge = true;		
			CurrentChargeStep = 1;
			
			if(bChargeFlag[0] == false)
			{
				bChargeFlag[0] = true;
				Sound_Effect_Fifth.Instance.SOUNDPLAY_EFFECT("Charge");
				ChargeEfftect[0].SetActive(true);
				ChargeEfftect[1].SetActive(false);
				ChargeEfftect[2].SetActive(false);
			}
		}
		else
		{
			// Below the first threshold, any stage effect still showing is hidden.
			if(ChargeEfftect[0].activeSelf)
			{
				ChargeEfftect[0].SetActive(false);	
			}
			if(ChargeEfftect[1].activeSelf)
			{
				ChargeEfftect[1].SetActive(false);	
			}
			if(ChargeEfftect[2].activeSelf)
			{
				ChargeEfftect[2].SetActive(false);	
			}
		}
	}
	
	
	
	/// <summary>
	/// Discards a charge without firing it; a hit and the start of a transformation both call it.
	/// </summary>
	private void ChargeCancel()
	{
		ChargeTime = 0.0f;
		
		for(int i = 0; i<ChargeMaxStep; i++)
		{
			bChargeFlag[i] = false;
			ChargeEfftect[i].SetActive(false);
		}
		
		bHaveCharge = false;
	}
	
	
	#endregion



	#region Character_Action

	/// <summary>
	/// Checked in order: the state must be PLAY, so hits during UNBEATABLE or DIE are ignored. Then
	/// the IN_Unbeatable flag absorbs one hit, then the shield item absorbs one hit, and only then
	/// is damage taken.
	/// </summary>
	public void PlayerHit(int _enemyDamage)
	{
		if(CharacterState != CharState.PLAY)
			{return;}

		// The flag is consumed, so it blocks exactly one hit.
		if(IN_Unbeatable.m_bUnbeatableState == true)
		{
			IN_Unbeatable.m_bUnbeatableState = false;
			return;
		}
		
		// The shield is used up and its effect shown; the hit effects, charge cancel and damage
		// below are all skipped.
		if(ItemManager.m_bItemUsedState[(int)ItemManager.ITEM_LIST.SHILED] == true)
		{
			ItemManager.m_bItemUsedState[(int)ItemManager.ITEM_LIST.SHILED] = false;

			Sound_Effect_Fourth.Instance.SOUNDPLAY_EFFECT("ItemShield");
			
			g_EffShield.SetActive(true);
			
			return;
		}
		
		
		// Sets BossAI_03's static flag on every hit that gets this far.
		BossAI_03.m_bBossAttackCheck = true;

		if(_game != null)
		{
			_game.g_PlayerHitFullImage.SetActive(true);
		}
		if(_gameBoss != null)
		{
			_gameBoss.g_PlayerHitFullImage.SetActive(true);
		}
		
		GameInfo_Cs.Instance.CamaraShake(0.15f, 0.55f);
		
		ChargeCancel();
		
		Sound_Effect_Second.Instance.SOUNDPLAY_EFFECT("PlayerReaction");
		
		int CurrentDefencePercent = 0;
		// While transformed, no defence percentage applies and CASH_Defence is not called.
		if(m_bDummyChangeState == true)
		{
			CurrentDefencePercent = 0;
		}
		else
		{
			CurrentDefencePercent = _cashCharAbility.CASH_Defence(g_EffShield, g_BlockImage, transform);
		}
		
		
		int ReduceDamage = 0;
		if(CurrentDefencePercent > 0)
		{
			// CurrentDefencePercent is a percent reduction, truncated to int. Example: 15 damage
			// with 10 gives 15 - (int)1.5 = 14; 100 damage with 20 gives 80.
			ReduceDamage = _enemyDamage - (int)(_enemyDamage * (CurrentDefencePercent * 0.01f));
		}
		else
		{
			ReduceDamage = _enemyDamage;
		}
		
		if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.BOSS_MODE)
		{
			// Boss mode adds the reduced damage to the damage-taken total used on the result
			// screen.
			_gameBoss._bossScore.iStack_GetDamage += ReduceDamage;
		}
		m_iCurrentHP -= ReduceDamage;
		
		//게이지가 변하는것을 확인해보자.
		StartCoroutine(_heart.GageDecline(m_iCurrentHP, MaxStartHp, ReduceDamage));
		
		// 체력이 0이면 죽고
		if(m_iCurrentHP <= 0)
		{
			// HP is floored at 0 before Die starts; a surviving hit starts the blink period
			// instead.
			m_iCurrentHP = 0;
			StartCoroutine(Die());
		}
		// 체력이 1이상이면 무적상태
		else
		{
			StartCoroutine(PlayerUnbeatable());
		}
		
		HpLabel();
	}
	
	
	
	/// <summary>
	/// Score is awarded only when HP is already full, an object was passed, and a normal-mode Game
	/// exists. Continue passes null, so it never scores.
	/// </summary>
	public void PlayerIncreaseHP(int IncreaseHp, GameObject Obj)
	{
		//체력이 풀인데 체력회복포션을 먹은 경우 점수 보너스 준다.
		if(MaxStartHp <= m_iCurrentHP && Obj != null && _game != null)
		{
			_game.SetGameScore(Global.m_iHP_ITEM_INCREASE_SCORE, Obj.transform.position, 0);
		}
		
		m_iCurrentHP += IncreaseHp;

		//게이지가 변하는것을 확인해보자.
		StartCoroutine(_heart.GageIncrease(m_iCurrentHP, MaxStartHp, IncreaseHp));
		// The cap applies after the gauge coroutine starts. With a max of 100, 90 plus 30 ends at
		// 100.
		if(m_iCurrentHP > MaxStartHp)
		{
			m_iCurrentHP = MaxStartHp;
		}
		
		HpLabel();
	}
	
	
	
	public void PlayerDamageUp()
	{
		StartCoroutine(_PlayerDamageUp());
	}
	
	#region Item used

	/// <summary>
	/// Only the first use in a window adds the bonus. Each use then waits IN_GAME_ITEM_TIME, and
	/// the first to expire resets the counter and removes the bonus, so later ones find 0 and do
	/// nothing. Uses at 0 s and 3 s with a 10 s time give a boost lasting from 0 to 10 s.
	/// </summary>
	public IEnumerator _PlayerDamageUp()
	{
		InGame_DamageUp_AccrueCount++;
		if(InGame_DamageUp_AccrueCount == 1)
		{
			m_iCurrentDamage += InGameItem.IN_GAME_ITEM_DAMAGE_VALUE;
			DamageUpEffect.SetActive(true);
		}

		yield return new WaitForSeconds(InGameItem.IN_GAME_ITEM_TIME);
		
		//중첩 되지 않도록 템을 쓸때마다 데미지로 할당하지 않고 단일 하게 증가 해준다
		if(InGame_DamageUp_AccrueCount >= 1)
		{
			//중첩 횟수 초기화
			InGame_DamageUp_AccrueCount = 0;
			
			DamageUpEffect.SetActive(false);
			m_iCurrentDamage -= InGameItem.IN_GAME_ITEM_DAMAGE_VALUE;
		}
	}
	
	#endregion



	#endregion

	#region Dead, Result and ContinueGame
			
	/// <summary>
	/// Clears the transformation first, then empties ArrayEnemy and TargetEnemy and disables the
	/// collider. Only the PlayerUnbeatable run that follows a continue turns the collider back on.
	/// </summary>
	public IEnumerator Die()
	{
		if(CharacterState != CharState.PLAY)
		{
			yield return null;
		}

		//캐릭터 Die!!!!

		//변신 해제
		CharacterDummyClear();

		CharacterState = CharState.DIE;
		ArrayEnemy.Clear();
		TargetEnemy = null;
		
		_aniMation.StopAnim();
		_aniMation.PlayerAnim("die");
		
		collider.enabled = false;
		
		//콘티뉴 기회에 따라서 죽는 기다림의 시간을 다르게 해준다.
		if(m_iContinueCount < 1)
		{
			// With no continues used, the game manager offers a continue after 2 s; otherwise the
			// result screen opens after a 2 s delay.
			yield return new WaitForSeconds(2.0f);
			
			if(_game != null)
			{
				_game.ContinueGameOver();
			}
			else if(_gameBoss != null)
			{
				_gameBoss.ContinueGameOver();
			}
		}
		else
		{
			yield return new WaitForSeconds(0.0f);
			ShowResult (2.0f);
		}
	}
	
	
	
	/// <summary>
	/// A public entry point so other scripts can start the result coroutine on this object.
	/// </summary>
	public void ShowResult(float delay)
	{
		StartCoroutine (Cor_ShowResult (delay));
	}
	
	
	
	/// <summary>
	/// GameOverInit runs before the delay. The result UI is then spawned from whichever manager is
	/// present, placed at a fixed local position and scaled to 0.0025.
	/// </summary>
	private IEnumerator Cor_ShowResult(float delay)
	{
		GameObject g_UIResult = null;
		int imonsterScore = 0;
		
		if(_game != null)
		{
			_game.GameOverInit();
			g_UIResult = _game.g_UIResult;
		}
		else if(_gameBoss != null)
		{
			_gameBoss.GameOverInit();
			g_UIResult = _gameBoss.g_UIResult;
		}
		
		yield return new WaitForSeconds(delay);

		GameObject CurrentUi = Instantiate(g_UIResult) as GameObject;
	
		CurrentUi.transform.localPosition = new Vector3(10.0f, 20.0f, 0.0f);
		CurrentUi.transform.localScale = new Vector3(0.00250f, 0.00250f, 0.00250f);
		
		ResultManager _resultManager = CurrentUi.GetComponent<ResultManager>();
		
		// In boss mode, the monster score is kills × boss index × the per-kill value, so 4 kills
		// on boss 2 at 50 gives 400. The item score is the item count × the item value.
		if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.BOSS_MODE)
		{
			//F.P = P + h + m + i + sc
			//P = (겟, 셋, 시간)
			//h = 콘티뉴 200pt
			//m = 레드몬스터 50pt, 그린몬스터 50pt, 블루몬스터 50pt
			//i = 아이템 1개 iValue_ItemScore(1500pt)
			//sc = 보너스 5000pt + 미사용 콘티뉴 카운트0 1000pt / 1 900pt / 2 800pt / 3 700pt / 4 600pt / 5 500pt / 6 400pt / 7 300pt / 8 200pt / 9 100pt / 10 0pt
			
			imonsterScore = _gameBoss._bossScore.iStack_MonsterKillCount * (Game_Boss.m_iSelectBossIndex * _gameBoss._bossScore.iValue_MonsterKillScore);
			
			StartCoroutine(_resultManager.SetResult_BOSS(Game_Boss.m_iInputBossGameID, Game_Boss.m_bLastBossClear, 
			                                            _gameBoss._bossScore.iStack_GetDamage, 
			                                            _gameBoss._bossScore.iStack_SetDamage, 			                                        
			                                            (int)_gameBoss._bossScore.iStack_PlaySeconds, 
			                                            _gameBoss._bossScore.iValue_ClearBonus,
			                                            Global.TotalGameTime,
			                                            _gameBoss._bossScore.iStack_ItemScore * _gameBoss._bossScore.iValue_ItemScore, 
			                                            imonsterScore));
		
		}
		else if(GameInfo_Cs.Instance.e_gameType == GameInfo_Cs.E_GameType.NOMAL_MODE)
		{
			StartCoroutine(_resultManager.SetResult_NOMAL(Global.TotalGameTime,
			                                              Global.EnemyKillCount,
			                                              Global.Gold));
		}
	}

	
	
	public void ContinueGameInit()
	{
		StartCoroutine(_ContinueGameInit(1.10f));
	}



	/// <summary>
	/// Plays the continue effect and waits before reviving the player.
	/// </summary>
	private IEnumerator _ContinueGameInit(float delay)
	{
		Sound_Effect_Seventh.Instance.SOUNDPLAY_EFFECT("Level_up");

		g_EffContinue.SetActive(true);
		
		yield return new WaitForSeconds(delay);
		
		// 콘티뉴 했을 시 살아있었는데 소환수가 리스트에서 빠지는 오류 수정 //
		if(Game_Boss.m_bSummonState == false)
		{
			// Die emptied ArrayEnemy, so the current boss is added back when no summon is active.
			if(Game_Boss.m_gCurrentBoss != null)
			{
				ArrayEnemy.Add(Game_Boss.m_gCurrentBoss);
			}
		}
		
		// Set to PLAY before ContinueReGame runs. PlayerUnbeatable then switches to UNBEATABLE for
		// the blink period.
		CharacterState = CharState.PLAY;
		
		if(_game != null)
		{
			_game.ContinueReGame();
		}
		else if(_gameBoss != null)
		{
			_gameBoss.ContinueReGame();
		}

		// Adding MaxStartHp with a null object refills HP to the cap without awarding the full-HP
		// score bonus.
		PlayerIncreaseHP(MaxStartHp, null);
		_aniMation.PlayerAnim("idle");
		
		StartCoroutine(PlayerUnbeatable());
	}
	
	#endregion



	#region Unbeatable

	/// <summary>
	/// This sets UNBEATABLE for about 1.65 s: 0.15 s of red, then five red/default blinks of 0.3 s
	/// each. It then re-enables the collider and returns to PLAY, unless the player died meanwhile.
	/// </summary>
	private IEnumerator PlayerUnbeatable()
	{
		ThisObject = _aniMation.gameObject;
		
		CharacterState = CharState.UNBEATABLE;
		
		float DelayTime = 0.15f;
		float mat_DefalutColor = 0.75f;
		float mat_RedColor = 0.9f;

		int LoopCount = 5;
		
		// Both materials are tinted so the blink also shows on the sheep form. Red is 0.9 on the
		// red channel only, against the 0.75 grey.
		mat_Player.color = new Color(mat_RedColor, 0.0f, 0.0f);
		mat_ChangeDummy.color = new Color(mat_RedColor, 0.0f, 0.0f);
		
		yield return new WaitForSeconds(DelayTime);
		
		mat_Player.color = new Color(mat_DefalutColor, mat_DefalutColor, mat_DefalutColor);
		mat_ChangeDummy.color = new Color(mat_DefalutColor, mat_DefalutColor, mat_DefalutColor);
		
		for(int i=0; i<LoopCount; i++)
		{
			mat_Player.color = new Color(mat_RedColor , 0.0f, 0.0f);
			mat_ChangeDummy.color = new Color(mat_RedColor , 0.0f, 0.0f);
			
			yield return new WaitForSeconds(DelayTime);
			
			mat_Player.color = new Color(mat_DefalutColor, mat_DefalutColor, mat_DefalutColor);
			mat_ChangeDummy.color = new Color(mat_DefalutColor, mat_DefalutColor, mat_DefalutColor);

			yield return new WaitForSeconds(DelayTime);
		}
		
		// A death during the blink leaves the collider disabled and the state at DIE.
		if(CharacterState != CharState.DIE)
		{
			collider.enabled = true;
			
			CharacterState = CharState.PLAY;
		}
	}

	#endregion



	#region Hp Control

	/// <summary>
	/// Shows the label as current/max, then syncs the berserker bonus. The bonus is added once when
	/// CASH_BerserkerMode reports true and the static counter first reaches 1, and removed once
	/// when it reports false.
	/// </summary>
	public void HpLabel()
	{
		lbl_Hp.text = m_iCurrentHP + "/" + MaxStartHp;
		
		if(_cashCharAbility.CASH_BerserkerMode(m_iCurrentHP , MaxStartHp , g_EffectBerserker) == true)
		{
			CashCharacterAbility.CASH_ABILITY_BERSERKERMODE_ACCRUECOUNT++;
			if(CashCharacterAbility.CASH_ABILITY_BERSERKERMODE_ACCRUECOUNT == 1)
			{
				m_iCurrentDamage = m_iCurrentDamage + CashCharacterAbility.CASH_ABILITY_BERSERKERMODE_VALUE;
			}
		}
		else
		{
			// For example, with a value of 5, damage 20 becomes 25 while berserker mode is active
			// and returns to 20 when it ends.
			if(CashCharacterAbility.CASH_ABILITY_BERSERKERMODE_ACCRUECOUNT >= 1)
			{
				CashCharacterAbility.CASH_ABILITY_BERSERKERMODE_ACCRUECOUNT = 0;
				m_iCurrentDamage = m_iCurrentDamage - CashCharacterAbility.CASH_ABILITY_BERSERKERMODE_VALUE;
			}
		}
	}
	
	#endregion



	#region Item Show Effect(Used item)

	// 사용된 아이템들을 체크합니다.
	// 0번부터 순서대로
	// 공격력증가, 공격속도 증가, 체력충전, 사거리증가, 방어쉴드해제, 아처소환, 위자드소환 입니다.
	public void ItemChk()
	{
		//공격력 증가 아이템.
		if(ItemManager.m_bItemUsedState[(int)ItemManager.ITEM_LIST.DAMAGE_UP] == true)
		{
			Global.ITEM_USE_COUNT++;
			m_iCurrentDamage += ItemManager.ITEM_INCLEASE_DAMAGE_VALUE;
		}
		
		//공격스피드 증가 아이템
		if(ItemManager.m_bItemUsedState[(int)ItemManager.ITEM_LIST.ATTACK_INCREASE] == true)
		{
			// The attack-speed item removes a fraction of the interval: 1.0 s with 0.2 becomes 0.8
			// s.
			Global.ITEM_USE_COUNT++;
			
			//최초 설정된 스피드에서 추가지급은 스피드가 아닌 퍼센트 지급함 (노멀모드에서는 붙여지고, 레벨 초기화 상태에서는 개별적용 된다)
			fCurrentAttackSpeed -= (fCurrentAttackSpeed * ItemManager.ITEM_INCLEASE_ATTACKSPEED_VALUE);
		}
		
		//체력회복 아이템.
		if(ItemManager.m_bItemUsedState[(int)ItemManager.ITEM_LIST.RECOVER] == true)
		{
			Global.ITEM_USE_COUNT++;
			m_iCurrentHP += ItemManager.ITEM_INCLEASE_HP_VALUE;
		}
		
		//공격사거리 증가 아이템
		if(ItemManager.m_bItemUsedState[(int)ItemManager.ITEM_LIST.RANGE_INCREASE] == true)
		{
			Global.ITEM_USE_COUNT++;
			fCurrentAttackDistance += ItemManager.ITEM_INCLEASE_ATTACKDISTANCE_VALUE;
		}
		
		//플레이어 쉴드 아이템 - (쉴드효과)
		if(ItemManager.m_bItemUsedState[(int)ItemManager.ITEM_LIST.SHILED] == true)
		{
			Global.ITEM_USE_COUNT++;
		}

		//아처 소환 및 사용 아이템
		if(ItemManager.m_bItemUsedState[(int)ItemManager.ITEM_LIST.SUMMON_ARCHER] == true)
		{
			Global.ITEM_USE_COUNT++;
			g_GameManager.transform.FindChild("Helper_Archer").gameObject.SetActive(true);
		}
		
		//마법사 소환 및 사용 아이템
		if(ItemManager.m_bItemUsedState[(int)ItemManager.ITEM_LIST.SUMMON_WIZARD] == true)
		{
			Global.ITEM_USE_COUNT++;
			g_GameManager.transform.FindChild("Helper_Wizard").gameObject.SetActive(true);
		}
		
		// Global.ITEM_USE_COUNT is cumulative, so achievement 15 is granted above 9 uses and 16
		// above 99.
		if(Global.ITEM_USE_COUNT > 99)
			{AchievementManager.Instance.AchievementComplete(16);}
		else if(Global.ITEM_USE_COUNT > 9)
			{AchievementManager.Instance.AchievementComplete(15);}
		
		//초기 설정이 항상 변경된 상태값으로 저장되지 않고 초기값을 유지하기 위해서 강제로 대입 함
		//증가하는 값이 아닌 값은 아처가 추가될 때 계속 초기화가 안되므로 초기값을 강제로 넣는다.
		fStartAttackDistance = fCurrentAttackDistance;
		// The start values are snapshotted after the items so buffs and debuffs use the
		// item-adjusted numbers as their base.
		fStartAttackSpeed = fCurrentAttackSpeed;
	}
	
	#endregion

	
	
	#region Charcater Control

	//현재 캐릭터 인덱스를 반환
	private int GetCharacterInex()
	{
		return _charValue.C_Index;
	}
	
	
	#region Charcater DummyChange
	
	/// <summary>
	/// The flag is set before the coroutine starts, so firing and charging stop within the same
	/// frame.
	/// </summary>
	public void CharacterDummyChange()
	{
		//change dummy
		m_bDummyChangeState = true;
		StartCoroutine(Coroutine_CharacterDummyChange());
	}
	
	/// <summary>
	/// Hides the berserker child, cancels any charge, swaps the character mesh for the sheep, waits
	/// m_iDisguiseTime, then reverts.
	/// </summary>
	public IEnumerator Coroutine_CharacterDummyChange()
	{
		Sound_Effect_Eighth.Instance.SOUNDPLAY_EFFECT("Change_Sheep");
		
		transform.FindChild("Berserker_Nomal").gameObject.SetActive(false);

		ChargeCancel();

		g_CharMesh.SetActive(false);
		
		GameObject CurentEffect = Instantiate(g_DummyChangeEffect) as GameObject;
		CurentEffect.transform.position = _transform.position;
		
		g_SheepMesh.SetActive(true);

		yield return new WaitForSeconds(Global.m_iDisguiseTime);
		
		CharacterDummyClear();
	}
	
	/// <summary>
	/// Die also calls this. Unless dead, it sets the state to PLAY, which also ends an UNBEATABLE
	/// period early.
	/// </summary>
	public void CharacterDummyClear()
	{
		m_bDummyChangeState = false;

		g_SheepMesh.SetActive(false);
		
		GameObject CurentEffect = Instantiate(g_DummyChangeClearEffect) as GameObject;
		CurentEffect.transform.position = _transform.position;
		
		g_CharMesh.SetActive(true);

		if(CharacterState != CharState.DIE)
		{
			CharacterState = CharState.PLAY;
		}
	}
	
	#endregion



	#region Charcater Debuff
	
	public void Debuff_AttackSpeedDown(int _downPercent, float _duration)
	{
		StartCoroutine( _DebuffAttackSpeedDown(_downPercent, _duration) );
	}
	
	public void Debuff_AttackDamageDown(int _downValue, float _duration)
	{
		StartCoroutine( _DebuffAttackDamageDown(_downValue, _duration) );
	}
	
	public void Debuff_MoveSpeedDown(int _downPercent, float _duration)
	{
		StartCoroutine( _DebuffMoveSpeedDown(_downPercent, _duration) );
	}
	
	/// <summary>
	/// The new interval is the start value plus current × percent. Start 1.0, current 1.0 and 30
	/// give 1.3 s. The value captured at the start is restored afterward.
	/// </summary>
	private IEnumerator _DebuffAttackSpeedDown(int _downPercent, float _duration)
	{
		float OriginalAttackSpeed = fCurrentAttackSpeed;
		float AfterAttackSpeed = 0;
		
		AfterAttackSpeed = fStartAttackSpeed + (OriginalAttackSpeed * (_downPercent * 0.01f));
		
		fCurrentAttackSpeed = AfterAttackSpeed;
		
		yield return new WaitForSeconds(_duration);
		
		fCurrentAttackSpeed = OriginalAttackSpeed;
	}
	
	/// <summary>
	/// Lowers the level entry in the shared charData damage table rather than m_iCurrentDamage,
	/// then writes the captured entry back after the duration.
	/// </summary>
	private IEnumerator _DebuffAttackDamageDown(int _downValue, float _duration)
	{
		int OriginalAttackDamage = _charValue.charData.Damage[GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex - 1] - 1];
		int AfterAttackDamage = 0;
		
		AfterAttackDamage = OriginalAttackDamage - (_downValue);

		_charValue.charData.Damage[GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex - 1] - 1] = AfterAttackDamage;
		
		yield return new WaitForSeconds(_duration);
		
		_charValue.charData.Damage[GameInfo_Cs.Instance.iCharacterLevel[Global.m_iCurrentCharacterIndex - 1] - 1] = OriginalAttackDamage;
	}
	
	/// <summary>
	/// Because MoveSpeed is a tween duration, raising it slows each step: 0.1 with 50 becomes 0.15
	/// s.
	/// </summary>
	private IEnumerator _DebuffMoveSpeedDown(int _downPercent, float _duration)
	{
		float OriginalMoveSpeed = MoveSpeed;
		float AfterMoveSpeed = 0;

		AfterMoveSpeed = OriginalMoveSpeed + (OriginalMoveSpeed * (_downPercent * 0.01f));

		MoveSpeed = AfterMoveSpeed;
		
		yield return new WaitForSeconds(_duration);
		
		MoveSpeed = OriginalMoveSpeed;
	}
	
	#endregion



	//Buff
	#region Charcater Buff
	
	public void buff_AttackSpeedUp(int _increasePercent, float _duration)
	{
		// Starts a timed attack-interval reduction, ending on the value that was current when it
		// started.
		StartCoroutine( _buffAttackSpeedUp(_increasePercent, _duration) );
	}

	public void buff_AttackRangeUp(float _increaseValue, float _duration)
	{
		StartCoroutine( _buffAttackRangeUp(_increaseValue, _duration) );
	}

	/// <summary>
	/// The new interval is the start value minus current × percent. Start 1.0, current 1.0 and 20
	/// give 0.8 s.
	/// </summary>
	private IEnumerator _buffAttackSpeedUp(int _increasePercent, float _duration)
	{
		float OriginalAttackSpeed = fCurrentAttackSpeed;
		float AfterAttackSpeed = 0;
		
		AfterAttackSpeed = fStartAttackSpeed - (OriginalAttackSpeed * (_increasePercent * 0.01f));
		
		fCurrentAttackSpeed = AfterAttackSpeed;
		
		yield return new WaitForSeconds(_duration);
		
		fCurrentAttackSpeed = OriginalAttackSpeed;
	}
	
	/// <summary>
	/// Range becomes the start value plus the increase, not the current value plus it. The captured
	/// current value is restored afterward.
	/// </summary>
	private IEnumerator _buffAttackRangeUp(float _increaseValue, float _duration)
	{
		float OriginalAttackRange = fCurrentAttackDistance;
		float AfterAttackRange = 0;

		AfterAttackRange = fStartAttackDistance + _increaseValue;
		
		fCurrentAttackDistance = AfterAttackRange;
		
		yield return new WaitForSeconds(_duration);
		
		fCurrentAttackDistance = OriginalAttackRange;
	}
	
	#endregion



	#region Charcater Position & Rotation Control

	//캐릭터 로테이션을 통제한다.
	public void CharRotate(float x, float y, float z)
	{
		// Sets absolute local angles, so each move faces one fixed direction rather than turning
		// relative to the last.
		transform.localEulerAngles = new Vector3(x, y, z);
	}

	#endregion


	#endregion



	/// <summary>
	/// Touching an object tagged NOT_PLAYER clears the one-hit unbeatable flag without using it.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "NOT_PLAYER")
		{
			IN_Unbeatable.m_bUnbeatableState = false;
		}
	}



	#region Chararcter Variable Field ---------------
	
	#region Effect_Prefab

	public GameObject g_EffShield;
	public GameObject g_BlockImage;
	public GameObject g_EffContinue;
	
	#endregion
	
	
	
	#region Char_GameObj
	
	public GameObject g_CharMesh;
	public GameObject g_SheepMesh;
	
	public GameObject g_DummyChangeEffect;
	public GameObject g_DummyChangeClearEffect;
	
	private GameObject g_GameManager;
	
	private Transform _transform;
	
	#endregion
	
	

	#region Charcater AttackState
	
	//Charcater AttackState
	public CharState CharacterState;
	
	#endregion
	
	
	#region Move Field
	//이동힘
	public float MoveSpeed;
	
	//Mouse Move
	private Vector3 MouseClickVec;
	private Vector3 CurrentMousePos;
	
	//3DIRECT
	private bool bOneDir = false;
	/// <summary>
	/// While a flag is set, that direction cannot step again; AllDirReset clears all four.
	/// </summary>
	private bool bRightFlag = false;
	private bool bLeftFlag = false;
	private bool bUpFlag = false;
	private bool bDownFlag = false;

	#endregion



	#region Attack Field

	//char current attack (Log)
	//start
	public float fStartAttackDistance;
	public float fStartAttackSpeed;
	//current
	public float fCurrentAttackDistance;
	public float fCurrentAttackSpeed;

	//player damage (tutorial)
	public int m_iCurrentDamage;
	
	//missile cool Time
	private float MissileCurrentTime = 1000.0f;
	/// <summary>
	/// Paired with MissileCurrentTime's initial 1000; shots fire when their difference exceeds
	/// fCurrentAttackSpeed.
	/// </summary>
	private float MissileLastTime;
	
	//missile
	public GameObject MissileEffect;
	/// <summary>
	/// Static, so other scripts can read the current target; it is cleared on death and when out of
	/// range.
	/// </summary>
	public static GameObject TargetEnemy;
	private GameObject g_EnemySelect;
	
	//max Step
	private int ChargeMaxStep = 3;
	//step Charging
	public GameObject[] ChargeEfftect = new GameObject[3];
	/// <summary>
	/// Each slot marks whether a charge stage's sound and effect have already played during the
	/// current hold.
	/// </summary>
	private bool[] bChargeFlag = new bool[3];
	//current step
	public static int CurrentChargeStep;
	public GameObject FireMissile_Charge;
	
	#endregion



	//charcater current hp
	public int m_iCurrentHP;
	
	public Material mat_Player;
	public Material mat_ChangeDummy;
	
	/// <summary>
	/// The list of enemies EnemySearch scans. It is static, so other scripts add and remove
	/// entries, and Start, Die and continue also change it.
	/// </summary>
	public static List<GameObject> ArrayEnemy = new List<GameObject>();

	#region Dummy Change Field

	private Game _game;
	private Game_Boss _gameBoss;
	private C_Animation _aniMation;
	private CharValueInfo _charValue;
	public C_Animation[] AniTest = new C_Animation[3];
	
	
	UILabel lbl_Hp;

	private int MaxStartDamage;
	/// <summary>
	/// The HP cap used for clamping, for the label and by the berserker check.
	/// </summary>
	private int MaxStartHp;
	
	#endregion

	private Heart _heart;
	
	private CashCharacterAbility _cashCharAbility;


	#region MapMove Field

	private int CurrentPosX;
	private int CurrentPosY;
	
	/// <summary>
	/// Always one above CurrentPosX and CurrentPosY, so other scripts can read the player's cell.
	/// </summary>
	public static int m_iCurrentMatrix_Num_X = 0;
	public static int m_iCurrentMatrix_Num_Y = 0;
	
	/// <summary>
	/// The local x for each column index 0 to 7, in 0.5 steps; RightMove and LeftMove stay within
	/// these bounds.
	/// </summary>
	private float[] MapPosX = 
	{
		-2.0f,	//0
		-1.5f,	//1
		-1.0f,	//2
		-0.5f,	//3
		0.0f,	//4
		0.5f,	//5
		1.0f,	//6
		1.5f	//7
	};

	/// <summary>
	/// The local z for each row index 0 to 5, falling from 1.0, so a higher index is nearer
	/// negative z.
	/// </summary>
	private float[] MapPosZ =
	{
		1.0f,	//0
		0.5f,	//1
		0.0f,	//2
		-0.5f,	//3
		-1.0f, 	//4
		-1.5f	//5

	};


	#endregion

	
	#region Item Use Character Field

	//리타입연산
	public static bool bHaveCharge = false;
	
	//인게임 공격력 증가 아이템
	public GameObject DamageUpEffect;
	//인게임 공격력 변경 아이템 중첩방지용 변수
	private int InGame_DamageUp_AccrueCount;
	
	#endregion


	
	#region Crowed Control

	private GameObject ThisObject;
	
	#endregion
	
	
	//버서커 이펙트 오브젝트
	public GameObject g_EffectBerserker;
	
	#endregion
}
