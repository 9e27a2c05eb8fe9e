/*
 * Reports achievements as complete through Unity's Social API from one persistent component. Awake
 * and the Instance getter together keep a single instance alive across scene loads.
 * AchievementComplete turns a 1-based number into a code from the array.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour {

	/// <summary>
	/// Entries are indexed from zero, but AchievementComplete takes 1-based numbers, so 1 selects
	/// the first code and 27 the last.
	/// </summary>
	public string[] m_szAchievementCode = new string[]
	{
	 "YOUR_ACHIEVEMENT_ID_01"
	,"YOUR_ACHIEVEMENT_ID_02"
	,"YOUR_ACHIEVEMENT_ID_03"
	,"YOUR_ACHIEVEMENT_ID_04"
	,"YOUR_ACHIEVEMENT_ID_05"
	,"YOUR_ACHIEVEMENT_ID_06"
	,"YOUR_ACHIEVEMENT_ID_07"
	,"YOUR_ACHIEVEMENT_ID_08"
	,"YOUR_ACHIEVEMENT_ID_09"
	,"YOUR_ACHIEVEMENT_ID_10"
	,"YOUR_ACHIEVEMENT_ID_11"
	,"YOUR_ACHIEVEMENT_ID_12"
	,"YOUR_ACHIEVEMENT_ID_13"
	,"YOUR_ACHIEVEMENT_ID_14"
	,"YOUR_ACHIEVEMENT_ID_15"
	,"YOUR_ACHIEVEMENT_ID_16"
	,"YOUR_ACHIEVEMENT_ID_17"
	,"YOUR_ACHIEVEMENT_ID_18"
	,"YOUR_ACHIEVEMENT_ID_19"
	,"YOUR_ACHIEVEMENT_ID_20"
	,"YOUR_ACHIEVEMENT_ID_21"
	,"YOUR_ACHIEVEMENT_ID_22"
	,"YOUR_ACHIEVEMENT_ID_23"
	,"YOUR_ACHIEVEMENT_ID_24"
	,"YOUR_ACHIEVEMENT_ID_25"
	,"YOUR_ACHIEVEMENT_ID_26"
	,"YOUR_ACHIEVEMENT_ID_27"
	};

	void Awake()
	{
		// The first instance to wake claims the static slot. A later duplicate removes only its
		// own component, and its GameObject stays.
		if(_instance == null)
		{
			_instance = this;	
			DontDestroyOnLoad(gameObject);
		}
		else if (_instance != this) 
		{
			Debug.LogWarning("A singleton already exists! Destroying new one.");
			Destroy (this);
		}
	}
	
	static AchievementManager _instance;
	public static AchievementManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(AchievementManager)) as AchievementManager;
				if(_instance == null){
					Debug.Log("AchievementManager Instance Create");
					_instance = new GameObject("AchievementManager").AddComponent<AchievementManager>();
				}
			}
			return _instance;

		}
	}


	
	#region - 구글 업적 갱신 -
	public void AchievementComplete(int _index){
		try{
			// An index of 0 or above 27 throws IndexOutOfRangeException, which the catch below
			// logs, so nothing is reported. Progress 100 marks the achievement complete, and the
			// callback ignores the success flag.
			Social.ReportProgress (Instance.m_szAchievementCode[_index-1],100,success => 
			 {
			});
		}
		catch(System.Exception e)
		{ Debug.Log("AchievementManager = "+e);}
	}
	#endregion
}
