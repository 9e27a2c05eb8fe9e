/*
 * Scrolls a prologue text upward on its own and lets the player drag it, unless a saved flag sends
 * the game straight to the "intro" scene. Update runs SetSwipe before PrologueTextMove, so a press
 * that zeroes fMoveSpeed stops the auto-scroll in the same frame. When the text passes y 1000 it
 * is clamped there and the button label changes from "Skip" to "Next".
 */
using UnityEngine;

public class PrologueManager : MonoBehaviour {

	#region Members
	#region check
	/// <summary>
	/// Stored under the "PROLOGUE" PlayerPrefs key and read as 0 when unset; only the value 1 makes
	/// Awake skip the prologue.
	/// </summary>
	public static int PROLOGUE_CHECK
	{
		get
		{
			return PlayerPrefs.GetInt( "PROLOGUE", 0 );
		}
		set
		{
			PlayerPrefs.SetInt( "PROLOGUE" , value );
		}
	}
	#endregion
	
	
	
	
	
	#endregion
	public UILabel lbl_NextButton;
	public Transform t_Prologue_Text;
	public float fMoveSpeed;
	public float fSwipeSpeed;
	
	private Vector3 StartMousePos;
	private Vector3 CurrentMousePos;
	
	private float TextSwipeMinRange = -930.0f;
	private float TextSwipeMaxRange = 1000.0f;

	#region Init
	void Awake()
	{
		UserInfo.Instance.MY_REGION = Application.systemLanguage.ToString();

		if (PROLOGUE_CHECK == 1)
		{
			Application.LoadLevel( "intro" );
		}
		else
		{
			SOUNDPLAY_EFFECT( "Intro" );
		}
	}

	void Start () 
	{
		StartMousePos = Vector3.zero;
		CurrentMousePos = Vector3.zero;
		
		// These replace any inspector values, and the 30 here must match the speed SetSwipe
		// restores on release.
		fMoveSpeed = 30.0f;
		fSwipeSpeed = 35.0f;
		
		lbl_NextButton.text = "Skip"; 
	}
	#endregion
	
	#region Update
	void Update () 
	{
		SetSwipe ();
		PrologueTextMove ();
	}

	void PrologueTextMove()
	{
		if (t_Prologue_Text.localPosition.y > TextSwipeMaxRange) 
		{
			t_Prologue_Text.localPosition = new Vector3 (0.0f, TextSwipeMaxRange, 0.0f);
			lbl_NextButton.text = "Next"; 
		} 
		else 
		{
			t_Prologue_Text.localPosition = t_Prologue_Text.localPosition + new Vector3 (0.0f, fMoveSpeed * Time.smoothDeltaTime, 0.0f);
		}
	}

	void SetSwipe()
	{
		if (Input.GetMouseButtonDown (0)) 
		{
			StartMousePos = Input.mousePosition;
			fMoveSpeed = 0.0f;
		}
		
		if (Input.GetMouseButtonUp (0)) 
		{
			fMoveSpeed = 30.0f;
		}
		
		if (Input.GetMouseButton (0)) 
		{
			if (t_Prologue_Text.localPosition.y < TextSwipeMinRange) 
			{
				t_Prologue_Text.localPosition = new Vector3 (0.0f, TextSwipeMinRange, 0.0f);
			}
			else if (t_Prologue_Text.localPosition.y > TextSwipeMaxRange) 
			{
				t_Prologue_Text.localPosition = new Vector3 (0.0f, TextSwipeMaxRange, 0.0f);
				lbl_NextButton.text = "Next"; 
			} 
			else 
			{ 
				CurrentMousePos = Input.mousePosition;
				
				Vector3 moveAmount = StartMousePos - CurrentMousePos;
				
				// StartMousePos is reset every frame, so the delta is per frame: a 10-pixel upward
				// drag gives moveAmount.y = -10 and raises the text by 10 × 35 × deltaTime, about
				// 5.8 units at 60 fps.
				t_Prologue_Text.localPosition = t_Prologue_Text.localPosition - new Vector3 (0.0f, moveAmount.y * Time.deltaTime * fSwipeSpeed, 0.0f);
				
				StartMousePos = Input.mousePosition;
			}
		}
	}
	#endregion
	
		#region sound
	public void SOUNDPLAY_EFFECT( string _name )
	{
		PlaySound( _name );
	}
	
	private void PlaySound( string file ) {
		// A missing or non-audio resource gives null, and the AudioSource is left unchanged.
		AudioClip clip = Resources.Load( file ) as AudioClip;
		if (clip != null) {
			audio.clip = clip;
			audio.Play ();
		}
	}
	#endregion
}
