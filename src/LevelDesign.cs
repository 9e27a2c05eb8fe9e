using UnityEngine;
using System.Collections;

/// <summary>
/// Drives wave spawning: each wave advances StageStep, five steps advance the group, and the last
/// group of a level advances the stage.
/// </summary>
public class LevelDesign : MonoBehaviour 
{
	public StageSetting _stageSetting;
	Game _game;
	public GameObject[] g_Map = new GameObject[5];
	float RespawnTime;//현재 젠때의 리스폰 타임
	/// <summary>
	/// Starting at 50 with LastTime at 0 makes the first wave fire on the first playing frame
	/// whenever RespawnTime is under 50.
	/// </summary>
	float CurrentTime = 50f; //현재 게임 진행 시간
	float EnemySpeed;//현재 젠때의 몹 타임
	int MonsterCount;//현재 젠때의 몹 수
	
	public UILabel lbl_RespawnTime;
	public UILabel lbl_StageLevel;
	public UILabel lbl_StageStep;	
	public StageUpDirect _stageUpDir;

	/// <summary>
	/// Group indices already used in the current cycle, so each group is picked once before any
	/// repeats.
	/// </summary>
	System.Collections.ArrayList RandValue = new System.Collections.ArrayList();

	float LastTime = 0;

	GameObject TempMap;
	GameObject NextMap;

	int RandInt = 0;

	void Awake()
	{
		_game = GetComponent<Game> ();
	}

	void Start ()
	{
		RandValue.Clear();

		Global.StageLevel = 1;
		Global.ViewStageLevel = 1;

		lbl_StageLevel.text = "Stage : "+Global.ViewStageLevel;
		//랜덤 변수 셋팅으로 확률 판단
		SetNotDuplicationInt(0,_stageSetting.GroupSize[Global.StageLevel-1]);
		Global.GroupIndex = RandInt;
		// Global.StageStep is not reset here, so it must already be in range for the group arrays.
		RespawnTime = _stageSetting._group01[Global.GroupIndex].ResponeTime[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 리스폰 타임 입력 
		EnemySpeed	= _stageSetting._group01[Global.GroupIndex].MoveSpeed[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 몹의 스피드 입력 
		MonsterCount = _stageSetting._group01[Global.GroupIndex].MonsterCount[Global.StageStep];
		TempMap = g_Map[0];	
	}

	void Update ()
	{
		CallEnemy ();
	}

	void CallEnemy()//웨이브 몹 호출
	{
		if(!GameInfo_Cs.Instance.bGameStateIsPlayChk())
		{
			return;
		}	
		
		CurrentTime += Time.deltaTime;
		
		// A wave fires once more than RespawnTime seconds have passed since the previous wave.
		if(CurrentTime - LastTime > RespawnTime)
		{			
			// The label shows the interval that was just waited on, before it is replaced with the
			// next step's value.
			lbl_RespawnTime.text = "RespawnTime : " + RespawnTime.ToString();
			// Stage levels 5 and above all read from _group05.
			switch(Global.ViewStageLevel)
			{
			case 1:
				RespawnTime = _stageSetting._group01[Global.GroupIndex].ResponeTime[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 리스폰 타임 입력 
				EnemySpeed	= _stageSetting._group01[Global.GroupIndex].MoveSpeed[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 몹의 스피드 입력 
				MonsterCount	= _stageSetting._group01[Global.GroupIndex].MonsterCount[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 몬스터 수 입력
				break;	
			case 2:
				RespawnTime = _stageSetting._group02[Global.GroupIndex].ResponeTime[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 리스폰 타임 입력 
				EnemySpeed	= _stageSetting._group02[Global.GroupIndex].MoveSpeed[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 몹의 스피드 입력 
				MonsterCount	= _stageSetting._group02[Global.GroupIndex].MonsterCount[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 몬스터 수 입력			
				break;
			case 3:
				RespawnTime = _stageSetting._group03[Global.GroupIndex].ResponeTime[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 리스폰 타임 입력 
				EnemySpeed	= _stageSetting._group03[Global.GroupIndex].MoveSpeed[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 몹의 스피드 입력 
				MonsterCount	= _stageSetting._group03[Global.GroupIndex].MonsterCount[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 몬스터 수 입력			
				break;
			case 4:
				RespawnTime = _stageSetting._group04[Global.GroupIndex].ResponeTime[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 리스폰 타임 입력 
				EnemySpeed	= _stageSetting._group04[Global.GroupIndex].MoveSpeed[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 몹의 스피드 입력 
				MonsterCount	= _stageSetting._group04[Global.GroupIndex].MonsterCount[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 몬스터 수 입력			
				break;
			default:
				RespawnTime = _stageSetting._group05[Global.GroupIndex].ResponeTime[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 리스폰 타임 입력 
				EnemySpeed	= _stageSetting._group05[Global.GroupIndex].MoveSpeed[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 몹의 스피드 입력 
				MonsterCount	= _stageSetting._group05[Global.GroupIndex].MonsterCount[Global.StageStep];//스테이지마다의 그룹가져온 후 gruop 에 연결된 Stage의 몬스터 수 입력			
				break;			
			}			
			
			// The wave uses the values loaded for the current StageStep; GetStageStep runs after,
			// so the next wave gets the next step.
			_game.SetWave(EnemySpeed, MonsterCount, _stageSetting.MonsterIndex);
			GetStageStep();//스테이지 증가

			LastTime = CurrentTime;
		}
	}	

	/// <summary>
	/// Advances one wave step. On the fifth step of the last group in a level it starts the stage
	/// level-up and adds 3.7 seconds of respawn delay.
	/// </summary>
	public void GetStageStep()
	{
		Global.StageStep += 1;
		// UI 레이블		
		lbl_StageStep.text = "StageStep : "+Global.StageStep;

		// GroupSize has only five entries, so levels above 5 reuse the fifth entry.
		int StageLevelMax = Global.ViewStageLevel;

		if(StageLevelMax > 5)
		{
			StageLevelMax = 5;
		}

		// This check runs before StageStep is reset to 0 below, so it sees StageStep == 5 once per
		// group.
		if(Global.GroupStep == _stageSetting.GroupSize[StageLevelMax-1] - 1 && Global.StageStep == 5)
		{
			StartCoroutine(StageLevelUp());
			// The extra 3.7 seconds covers the 3.6 second wait in StageLevelUp, so no wave spawns
			// before the transition. The value is replaced at the next wave.
			RespawnTime += 3.7f;
		}	

		//스테이지 그룹 증가
		//스테이지 5 되면 다음 그룹으로			
		if (Global.StageStep >= 5)
		{
			Global.StageStep = 0;
			GroupUp();
		}	
	}

	/// <summary>
	/// Moves to the next group and draws a random, not yet used group index for it.
	/// </summary>
	void GroupUp()//그룹 증가
	{
		Global.GroupStep += 1;		
		
		//그룹 수보다 그룹 단계가 높아지면 배열 처음으로 셋팅

		int ViewStageLevelMax = Global.ViewStageLevel;

		if(ViewStageLevelMax > 5)
		{
			ViewStageLevelMax = 5;
		}

		// After all groups of the level are played, both the step and the used index list reset,
		// so a new full cycle can be drawn. That is when GetStageStep starts StageLevelUp, so the
		// group is drawn from the next level's groups, which the next wave reads.
		if(Global.GroupStep >= _stageSetting.GroupSize[ViewStageLevelMax-1])
		{
			Global.GroupStep = 0;
			//Group 배열 사이즈가 초과됬을시 중복 랜덤값 초기화 셋팅		
			RandValue.Clear();
			if(ViewStageLevelMax < 5)
			{
				ViewStageLevelMax += 1;
			}
		}

		//랜덤 변수 셋팅으로 확률 판단
		SetNotDuplicationInt(0, _stageSetting.GroupSize[ViewStageLevelMax-1]);//해당 db안에 그룹 사이즈를 뽑는다.
		Global.GroupIndex = RandInt;
	}

	IEnumerator StageLevelUp()
	{
		// This wait lets the last waves of the level play before the stage-up effect.
		yield return new WaitForSeconds(3.6f);

		_stageUpDir.SetStageUpDir();

		// The clear score table is read at most at index 9, so levels above 10 earn the level 10
		// score.
		int ViewLevel = Global.ViewStageLevel;
		if(ViewLevel > 10)
		{
			ViewLevel = 10;
		}
				
		_game.SetGameScore(Global.m_iDefault_StageClearScore[ViewLevel-1], new Vector3(0f,0.65f,0f), 1);

		Global.StageLevel += 1;
		Global.ViewStageLevel += 1;

		if(Global.ViewStageLevel == 4)
		{
			AchievementManager.Instance.AchievementComplete(10);
		}
		else if(Global.ViewStageLevel == 6)
		{
			AchievementManager.Instance.AchievementComplete(11);
		}
		else if(Global.ViewStageLevel == 8)
		{
			AchievementManager.Instance.AchievementComplete(12);
		}
		//UI 레이블 셋팅
		lbl_StageLevel.text = "Stage : "+Global.ViewStageLevel;

		// When the level first becomes 2, NextMap has never been set and TempMap already holds
		// g_Map[0], so the swap is skipped.
		if(Global.ViewStageLevel != 2)
		{
			TempMap = NextMap;
		}
		// StageLevel is used to index g_Map without a clamp, so the level must stay within the
		// length of g_Map.
		NextMap = g_Map[(Global.StageLevel-1)];		
		NextMap.SetActive(true);//비활성화 되있기 떄문에 이어서 사용만 하면 됨			
		// The new map is active for 0.7 seconds before the old one hides, so both show during the
		// swap.
		yield return new WaitForSeconds(0.7f);
		TempMap.SetActive(false);
		NextMap.transform.FindChild("bg01_forest").gameObject.SetActive(true);			
	}

	/// <summary>
	/// Draws a value in [min, max) that is not yet in RandValue and records it. It retries by
	/// recursion, so it never returns while every value in the range is already used.
	/// </summary>
	void SetNotDuplicationInt(int min, int max)
	{
		RandInt = 0;
		
		bool bSelect = true;

		int TempRandInt = Random.Range(min, max);
		
		if (RandValue.Count > 0)
		{
			for(int i =0; i<RandValue.Count; i++)
			{
				if(TempRandInt == (int)RandValue[i])
				{
					SetNotDuplicationInt(min, max);
					bSelect = false;
					break;
				}
			}
		}
		if (bSelect)
		{
			RandValue.Add(TempRandInt);	
			RandInt = TempRandInt;
		}
	}
}
