/*
 * Keeps one persistent options controller that ties the OptionUI prefab clone to the global
 * settings. On wake it replays the stored sound choices, and it seeds the control slider from
 * Global values. Each frame it turns a mouse drag on the slider bar into new Global control
 * values. The OptionUI reference is looked up lazily by its clone name in every public method
 * except Instance, so those methods can run before or after the UI appears. Sound and push toggles
 * flip a checkmark object, call the matching singletons and store a flag where 0 means on and 1
 * means off.
 */
using UnityEngine;


public class OptionManager : MonoBehaviour {

	private static OptionManager _instance;

	public enum E_ControlType
	{
		SWIPE,
		PAD,
	}

	/// <summary>
	/// Slider units per percent: the button spans -125 to 125, so x = -125 shows 0%, x = 0 shows
	/// 50% and x = 125 shows 100%.
	/// </summary>
	float fPosPerPercent = 2.5f;
	/// <summary>
	/// True only while a press that began on Sprite_ControlBar is held; SetScrollButton moves the
	/// button only while it is set.
	/// </summary>
	bool bColtrolClickCheck = false;

	public static float g_ColtrolScrollPosX = 0f;

	/// <summary>
	/// Mouse position at drag start, reset every frame during a drag so each frame adds only that
	/// frame's movement.
	/// </summary>
	Vector3 StartMousePos;
	Vector3 CurrentMousePos;

	/// <summary>
	/// Control values and button-position baselines captured by OptionInit; drags change the Global
	/// control values relative to these, so without OptionInit the baselines are zero.
	/// </summary>
	int TempControlValueX = 0;
	int TempControlValueY = 0;

	int TempControlBTNPosX = 0;
	int TempControlBTNPosY = 0;

	OptionUI _optioUI;

	public E_ControlType e_ControlType;
	
	void Awake()
	{
		// The first instance survives scene loads; a later duplicate component is destroyed.
		if (_instance == null) {
			_instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			if (_instance != this ) {
				Debug.LogWarning ("A singleton already exists! Destroying new one.");
				Destroy (this);
			}
		}



		if(_optioUI == null && GameObject.Find("OptionUI(Clone)") != null)
			_optioUI=GameObject.Find("OptionUI(Clone)").GetComponent<OptionUI>();

		// Replays the saved sound choices so the players match Global at startup; these calls do
		// nothing if no OptionUI clone exists yet.
		if (Global.BGMSOUND == 0) {
			SOUND_BGM_ON();
		} else {
			SOUND_BGM_OFF();
		}

		if (Global.EFFSOUND == 0) {
			SOUND_EFFECT_ON();
		} else {
			SOUND_EFFECT_OFF();
		}
	}

	public static OptionManager Instance
	{
		get
		{

			// Falls back to any OptionManager in the scene, then creates one on a new GameObject,
			// so callers always get an instance.
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(OptionManager)) as OptionManager;

				if (_instance == null)
				{

					Debug.Log("UserInfo Instance Create");
					_instance = new GameObject("OptionManager").AddComponent<OptionManager>();
				}
			}
			return _instance;

		}
	}

	// Use this for initialization
	void Start () {

		OptionInit ();
	}



	public void OptionInit()
	{
		if(_optioUI == null && GameObject.Find("OptionUI(Clone)") != null)
			_optioUI=GameObject.Find("OptionUI(Clone)").GetComponent<OptionUI>();


		if(_optioUI != null)
		{
			if(_optioUI.g_ColtrolScrollButton != null)
			{
				// Restores the saved slider position and derives the label from it, e.g.
				// CONTROLVALUE_POSX 50 gives 50 + 50/2.5 = 70%.
				_optioUI.g_ColtrolScrollButton.transform.localPosition = new Vector3(Global.CONTROLVALUE_POSX,0f,0f);
				_optioUI.lbl_ControlPercent.text = (50+(int)(_optioUI.g_ColtrolScrollButton.transform.localPosition.x/fPosPerPercent)).ToString()+"%";

				// Stores the button position in the same /3 and /4 steps that SetScrollButton
				// uses, so dragging back to this position restores the captured values.
				TempControlBTNPosX=(int)(_optioUI.g_ColtrolScrollButton.transform.localPosition.x/3);
				TempControlBTNPosY=(int)(_optioUI.g_ColtrolScrollButton.transform.localPosition.x/4);

				_optioUI.lbl_TextValue.text = Global.CONTROLVALUE_X.ToString();
			}

			// These are set whenever the UI exists, even when the slider button is missing.
			TempControlValueX = Global.CONTROLVALUE_X;
			TempControlValueY = Global.CONTROLVALUE_Y;
		}

	}

	// Update is called once per frame
	void Update () {

		SetScrollButton ();
	}

	void OnEnable()
	{

		// Refreshes the operation label each time this object is enabled.
		SetOperationText ();
	}

	public void SetOperationText()
	{
		if(_optioUI == null && GameObject.Find("OptionUI(Clone)") != null)
			_optioUI=GameObject.Find("OptionUI(Clone)").GetComponent<OptionUI>();
		

		if (_optioUI == null)
			return;

		

		// Finds the label by object name only when OptionUI has none assigned.
		if (GameObject.Find ("Label_OperationType") != null && _optioUI.lbl_OperaionText == null)
			_optioUI.lbl_OperaionText = GameObject.Find ("Label_OperationType").GetComponent<UILabel> ();


		if (_optioUI.lbl_OperaionText == null)
			return;

		

		// Index 1 hides the scroll cover and indexes 2 and 3 show it; any other index leaves both
		// the label and the cover unchanged.
		switch (Global.OPERATION_TYPE_INDEX) {
		case 1:
			_optioUI.lbl_OperaionText.text = Cs_Localization.Instance.GetText (210);
			_optioUI.g_ScrollCover.SetActive (false);
			break;
		case 2:
			_optioUI.lbl_OperaionText.text = Cs_Localization.Instance.GetText (211);
			_optioUI.g_ScrollCover.SetActive (true);
			break;
		
		case 3:
			_optioUI.lbl_OperaionText.text = Cs_Localization.Instance.GetText (212);
			_optioUI.g_ScrollCover.SetActive (true);
			break;
			

		}

	}


	void SetScrollButton()
	{
		// Release ends a drag, even one that never started.
		if (Input.GetMouseButtonUp (0)) {
			bColtrolClickCheck = false;
		}



		// A press starts a drag only when a 100-unit ray from the UI camera first hits the control
		// bar.
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if( Physics.Raycast(ray, out hit, 100.0f) )
			{

				if(hit.collider.gameObject.name == "Sprite_ControlBar")
				{
					StartMousePos = Input.mousePosition;
					bColtrolClickCheck = true;
				}
			}			
		}




		// While the button is held, a ray that hits another collider ends the drag, but a ray that
		// hits nothing keeps it going.
		if (Input.GetMouseButton (0) && bColtrolClickCheck == true) {
			if(_optioUI == null && GameObject.Find("OptionUI(Clone)") != null)
				_optioUI=GameObject.Find("OptionUI(Clone)").GetComponent<OptionUI>();
			

			Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if( Physics.Raycast(ray, out hit, 100.0f) )
			{
				if( hit.collider.gameObject.name != "Sprite_ControlBar")
					bColtrolClickCheck = false;
			}
			
			
			// The button moves only while strictly inside (-126, 126); the clamps below hold it
			// within 125 of zero, so it never leaves this range.
			if(_optioUI.g_ColtrolScrollButton.transform.localPosition.x > -126f)
			{
				if(_optioUI.g_ColtrolScrollButton.transform.localPosition.x < 126f)
				{
					CurrentMousePos = Input.mousePosition;
					
					float fResult = CurrentMousePos.x - StartMousePos.x;
					
					
					
					// Horizontal mouse movement since the last frame is scaled by 1.5, e.g. a
					// 10-pixel move shifts the button 15 units.
					_optioUI.g_ColtrolScrollButton.transform.localPosition += new Vector3(fResult*(1.5f),0f,0f);
					
					if(_optioUI.g_ColtrolScrollButton.transform.localPosition.x > 125f) {
						_optioUI.g_ColtrolScrollButton.transform.localPosition = new Vector3(125f,0f,0f);
					}
					if(_optioUI.g_ColtrolScrollButton.transform.localPosition.x < -125f) {
						_optioUI.g_ColtrolScrollButton.transform.localPosition = new Vector3(-125f,0f,0f);
					}
					
					_optioUI.lbl_ControlPercent.text = (50+(int)(_optioUI.g_ColtrolScrollButton.transform.localPosition.x/fPosPerPercent)).ToString()+"%";

					Global.CONTROLVALUE_POSX = (int)_optioUI.g_ColtrolScrollButton.transform.localPosition.x;
					// Moving right lowers X: with TempControlBTNPosX 10 from a start at x = 30,
					// dragging to x = 60 gives 60/3 - 10 = 10, so X drops by 10. Y follows in
					// steps of 4, and integer division means small moves may leave the values
					// unchanged.
					Global.CONTROLVALUE_X = TempControlValueX - ((int)(_optioUI.g_ColtrolScrollButton.transform.localPosition.x/3) - TempControlBTNPosX);
					Global.CONTROLVALUE_Y = TempControlValueY - ((int)(_optioUI.g_ColtrolScrollButton.transform.localPosition.x/4) - TempControlBTNPosY);
					_optioUI.lbl_TextValue.text = Global.CONTROLVALUE_X.ToString();
					StartMousePos = Input.mousePosition;
				}
			}
		}
		
	}

	public void SOUND_BGM_ON()
	{

		if(_optioUI == null && GameObject.Find("OptionUI(Clone)") != null)
			_optioUI=GameObject.Find("OptionUI(Clone)").GetComponent<OptionUI>();

		// Returns before touching the players or Global when no OptionUI exists, so the stored
		// flag stays as it was.
		if(_optioUI == null)
			return;

		if(_optioUI.g_Check_BGM != null)
			_optioUI.g_Check_BGM.SetActive(true);
		
		// Global.BGMSOUND uses 0 for on and 1 for off.
		BGM_Sound.Instance.SOUNDBGM_ON ();
		Global.BGMSOUND = 0;
	}
	public void SOUND_BGM_OFF()
	{

		if(_optioUI == null && GameObject.Find("OptionUI(Clone)") != null)
			_optioUI=GameObject.Find("OptionUI(Clone)").GetComponent<OptionUI>();
		
		if(_optioUI == null)
			return;

		if(_optioUI.g_Check_BGM != null)
			_optioUI.g_Check_BGM.SetActive(false);
		
		BGM_Sound.Instance.SOUNDBGM_OFF ();
		Global.BGMSOUND= 1;
	}


	public void SOUND_EFFECT_ON()
	{

		if(_optioUI == null && GameObject.Find("OptionUI(Clone)") != null)
			_optioUI=GameObject.Find("OptionUI(Clone)").GetComponent<OptionUI>();
		
		if(_optioUI == null)
			return;
		
		if(_optioUI.g_Check_EFFECT != null)
			_optioUI.g_Check_EFFECT.SetActive(true);
		
		// Every effect player singleton is switched together, so all effect channels share one
		// setting.
		Sound_Effect.Instance.SOUNDEFFECT_ON ();
		Sound_Effect_Second.Instance.SOUNDEFFECT_ON ();
		Sound_Effect_Third.Instance.SOUNDEFFECT_ON ();
		Sound_Effect_Fourth.Instance.SOUNDEFFECT_ON ();
		Sound_Effect_Fifth.Instance.SOUNDEFFECT_ON ();
		Sound_Effect_Sixth.Instance.SOUNDEFFECT_ON ();
        Sound_Effect_Seventh.Instance.SOUNDEFFECT_ON ();
        Sound_Effect_Eighth.Instance.SOUNDEFFECT_ON ();
        Sound_Effect_Nine.Instance.SOUNDEFFECT_ON ();
        Global.EFFSOUND = 0;
	}
	public void SOUND_EFFECT_OFF()
	{

		if(_optioUI == null && GameObject.Find("OptionUI(Clone)") != null)
			_optioUI=GameObject.Find("OptionUI(Clone)").GetComponent<OptionUI>();
		
		if(_optioUI == null)
			return;
		
		if(_optioUI.g_Check_EFFECT != null)
			_optioUI.g_Check_EFFECT.SetActive(false);
		
		Sound_Effect.Instance.SOUNDEFFECT_OFF ();
		Sound_Effect_Second.Instance.SOUNDEFFECT_OFF ();
		Sound_Effect_Third.Instance.SOUNDEFFECT_OFF ();
		Sound_Effect_Fourth.Instance.SOUNDEFFECT_OFF ();
		Sound_Effect_Fifth.Instance.SOUNDEFFECT_OFF ();
		Sound_Effect_Sixth.Instance.SOUNDEFFECT_OFF ();
        Sound_Effect_Seventh.Instance.SOUNDEFFECT_OFF ();
        Sound_Effect_Eighth.Instance.SOUNDEFFECT_OFF ();
        Sound_Effect_Nine.Instance.SOUNDEFFECT_OFF ();
        Global.EFFSOUND = 1;
	}

	public void PUSH_ON()
	{

		if(_optioUI == null && GameObject.Find("OptionUI(Clone)") != null)
			_optioUI=GameObject.Find("OptionUI(Clone)").GetComponent<OptionUI>();
		
		if(_optioUI == null)
			return;
		
		if(_optioUI.g_Check_PUSH != null)
			_optioUI.g_Check_PUSH.SetActive(true);
		
		// isPushOn uses 0 for on and 1 for off; PushToken is called only after the flag is set.
		UserInfo.Instance.m_packet_PushToken.isPushOn = 0;
		WebLink_Account.Instance.PushToken ();
	}
	public void PUSH_OFF()
	{

		if(_optioUI == null && GameObject.Find("OptionUI(Clone)") != null)
			_optioUI=GameObject.Find("OptionUI(Clone)").GetComponent<OptionUI>();
		
		if(_optioUI == null)
			return;
		
		if(_optioUI.g_Check_PUSH != null)
			_optioUI.g_Check_PUSH.SetActive(false);
		
		UserInfo.Instance.m_packet_PushToken.isPushOn = 1;
		WebLink_Account.Instance.PushToken ();
	}
}
