// Stand-in for the game server's user record: one per Google id, kept in memory.
using System;
using System.Collections.Generic;

public class UserState
{
	public string GoogleID;
	public string UserCode;
	public string LoginKey;
	public string PrevKey;      // accepted once more while the client may not have the last ChangeKey
	public string NickName;     // null until registered
	public string UUID;
	public string PushToken;
	public int PushOn;          // 0 on, 1 off
	public int Gold = Catalog.StartGold;
	public int Cube = Catalog.StartCube;
	public SortedDictionary<int, int> Levels = new SortedDictionary<int, int>();  // owned character uid -> level
	public int Equipped = 1;
	public int BossStep = 1;
	public Dictionary<int, Score> Best = new Dictionary<int, Score>();  // GameID -> best result
	public string GameKey;
	public bool ReviewDone;
	public DateTime LoginSpinDay = DateTime.MinValue;
	public int GamesSinceSpin;
	public int BigpotCnt;
	public DateTime AdDay = DateTime.MinValue;
	public int[] AdRemain = new int[3];   // UnityAds, AdColony, Vungle
	public int[] AdRandNum = new int[3];

	public UserState()
	{
		Levels[1] = 1;
	}

	public class Score
	{
		public int Value;
		public int GameTime;
		public int CharacterUID;
	}
}
