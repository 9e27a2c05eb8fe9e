/*
 * Plays named clips on the legacy Animation component, and each frame falls back to idle once
 * neither idle nor the last requested clip is playing.
 */
using UnityEngine;

public class C_Animation : MonoBehaviour
{
    private Character         _player;
    private string         CurrentAnimationName;

    void Start()
    {
        _player = transform.parent.gameObject.GetComponent<Character>();
    }

    public void PlayerAnim( string name )
    {
        CurrentAniMation( name );
        CurrentAnimationName = name;
    }
	
	public void		StopAnim(){
		animation.Stop();
	}
	
	void Update ()
	{
        AnimationIdleReturn();
	}
	
	public void CurrentAniMation( string _name)
	{
	    AnimationClip clip = animation.GetClip( _name );
        if ( null != clip )
        { 
            animation.Play( _name );
        }
    }
	
	public bool CurruntPlayingAniChk( string _name)
	{
		if( animation.IsPlaying( _name ) ) return true;
		return false;
	}

    void AnimationIdleReturn()
    {
        // A die request is never replaced by idle, even after its clip has ended.
        if (CurrentAnimationName == "die" )
            return;

        // A name with no clip counts as not playing, so it reverts to idle on the next frame.
        if (!animation.IsPlaying("idle") && !animation.IsPlaying(CurrentAnimationName) )
        {
            CurrentAnimationName = "";
            PlayerAnim("idle");
        }
    }
}
