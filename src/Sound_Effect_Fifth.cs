using UnityEngine;

/// <summary>
/// Persistent singleton playing sound effects on its own AudioSource.
/// </summary>
public class Sound_Effect_Fifth : MonoBehaviour {
	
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

	static Sound_Effect_Fifth _instance;
	public static Sound_Effect_Fifth Instance {
		
		get{			
			//만약 인스턴스가 존재하지 않았다면..
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Sound_Effect_Fifth)) as Sound_Effect_Fifth;
				if(_instance == null){
					Debug.Log("Sound_Effect_Fifth Instance Create");
					// A new object has no AudioSource, and audio would be null without one.
					GameObject obj = new GameObject("Sound_Effect_Fifth");
					obj.AddComponent<AudioSource>();
					_instance = obj.AddComponent<Sound_Effect_Fifth>();	
				}
				
			}
			return _instance;	
		}
	}

	/// <summary>
	/// The name is a Resources path; a missing clip plays nothing.
	/// </summary>
	public void SOUNDPLAY_EFFECT (string _name) {
		AudioClip sound = Resources.Load(_name) as AudioClip;
		
		audio.clip = sound;
		audio.Play();
	}
	
	public void SOUNDEFFECT_ON(){
		audio.volume = 1f;	
	}

	public void SOUNDEFFECT_OFF(){		
		audio.volume = 0f;
	}
}
