/// <summary>
/// Shared ids of the UI: popup text indexes of Cs_Localization, language names and the
/// ButtonManager button numbers that code clicks on the player's behalf.
/// </summary>
public class NGUI_Enum_Cs
{
	// Cs_Localization 텍스트 번호
	public enum LANGUAGE_ID
	{
		W_CUBEGOLD			= 27,	// 큐브 n개로 골드 n개 구입?
		W_CUBE				= 28,	// 큐브 n개 구입?
		BUY_SKILL			= 29,	// 구입 성공
		NOT_ENOUGH_GOLD		= 30,	// 골드 부족
		UNITYADS_FALSE		= 52,	// 광고 오류
		CHAR_BUY_GOLD_MSG	= 123,	// 캐릭터 봉인해제 (골드)
		CHAR_BUY_CUBE_MSG	= 124,	// 캐릭터 봉인해제 (큐브)
		CHAR_CHANGE_MSG		= 125,	// 골드 부족, 골드 구입?
		SETGRADE_MSG		= 126,	// 큐브 부족, 큐브 구입?
		NOT_ENOUGH_CUBE		= 126,	// 큐브 부족
		BUY_GOLD_MSG		= 136,	// 큐브 부족으로 이어하기 불가
		GATCE_OVER			= 183,	// 이전 보스를 처치해야 입장
		EXIT_MSG			= 192,	// 환불 불가, 구입?
		EXITCHARCHANGE_MSG	= 206,	// 이미 구입한 상품
		EXCEPTION_003		= 207,	// 다른 기기에서 접속
		POP_UI_060			= 208,	// 연결 상태 불량
		GETREWARD_GOLD		= 232,	// 골드 지급
		GETREWARD_CUBE		= 233,	// 큐브 지급
		EXITCharacterChange	= 234,	// 조작은 옵션 창에서 변경
		ALREADY_RANK_ITEM	= 236,	// 새 버전
		POP_NOADS			= 239,	// 광고 없음
	}

	public enum LANGUAGE_TYPE
	{
		Korean,
		English,
	}

	// ButtonManager.ButtonKind 번호
	public const int Click_PuiResult_OK				= 21;	// ResultConfirm
	public const int Click_BtnGameStatePause		= 22;	// InGamePause
	public const int Click_BtnContinue				= 23;	// InGameContinue
	public const int Click_PuiContinue_Cancel_Ok	= 41;	// Continue_Cancel
}
