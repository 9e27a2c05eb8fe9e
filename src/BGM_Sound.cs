/*
 * Plays looping-free background music from one persistent component. Instance finds an existing
 * player or builds one, adding an AudioSource first. Clips are loaded from Resources by name, and
 * the on and off methods change the volume only.
 */
using UnityEngine;

public class BGM_Sound : MonoBehaviour {
	
	void Awake() {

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

	static BGM_Sound _instance;
	public static BGM_Sound Instance {
		
		get{			
			//만약 인스턴스가 존재하지 않았다면..
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(BGM_Sound)) as BGM_Sound;
				if(_instance == null){
					Debug.Log("UserInfo Instance Create");
					GameObject goBgm = new GameObject("BGM_Sound");
					goBgm.AddComponent<AudioSource>();
					_instance = goBgm.AddComponent<BGM_Sound>();	
				}
				
			}
			return _instance;	
		}
	}

	private string _file;
	
	public void SOUNDPLAY_BGM (string _name) {
		PlaySound(_name);
	}
	
	public void SOUNDPLAY_BGM_STOP () {		
		audio.Stop();
	}
	
	public void SOUNDBGM_ON(){
		audio.volume = 1f;	
	}

	public void SOUNDBGM_OFF(){		
		audio.volume = 0f;
	}

	void PlaySound(string file)	{
		// _file keeps its value after SOUNDPLAY_BGM_STOP, so asking for the same name again
		// returns here and the music does not restart.
		if(_file != file){
			_file = file;	
		}else{
			return;
		}
		audio.clip = Resources.Load(file) as AudioClip;
		audio.Play();
	}
}
