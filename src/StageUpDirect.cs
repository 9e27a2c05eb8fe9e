using UnityEngine;
using System.Collections;

/// <summary>
/// Stage direction of a run: the start notice, after which the run starts, and the stage-up
/// notice. Must sit on an active object, since it runs its own coroutines.
/// </summary>
public class StageUpDirect : MonoBehaviour
{
	public GameObject	g_StartDir;		// 시작 연출 (Ready)
	public GameObject	g_StageUpDir;	// 스테이지 업 연출
	public UILabel		lbl_StageUp;	// 스테이지 업 연출의 스테이지 번호

	public float		fStartDirTime	= 2.0f;
	public float		fStageUpDirTime	= 2.0f;

	public void SetStartDir()
	{
		StartCoroutine(StartDir());
	}

	IEnumerator StartDir()
	{
		g_StartDir.SetActive(true);

		// The run stays still while the notice shows; the state turns to PLAY only in StartInit.
		yield return new WaitForSeconds(fStartDirTime);

		g_StartDir.SetActive(false);

		// Whichever manager is in the scene starts its run, as Character finds it.
		GameObject g_GameManager = GameObject.Find("GameManager");

		if(g_GameManager != null)
		{
			g_GameManager.GetComponent<Game>().StartInit();
		}
		else
		{
			GameObject.Find("GameManager_Boss").GetComponent<Game_Boss>().StartInit();
		}
	}

	public void SetStageUpDir()
	{
		StartCoroutine(StageUpDir());
	}

	IEnumerator StageUpDir()
	{
		// LevelDesign raises the level right after this call, so the notice shows the next level.
		lbl_StageUp.text = "STAGE " + (Global.ViewStageLevel + 1);
		g_StageUpDir.SetActive(true);

		yield return new WaitForSeconds(fStageUpDirTime);

		g_StageUpDir.SetActive(false);
	}
}
