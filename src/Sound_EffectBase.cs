using UnityEngine;
using System.Collections;

/// <summary>
/// Persistent singleton playing sound effects on its own AudioSource; Sound_Effect and its eight
/// sibling channels are each one of these.
/// </summary>
public class Sound_EffectBase<T> : MonoBehaviour where T : Sound_EffectBase<T> {
	
	void Awake() {

		if(_instance == null)
		{
			_instance = (T)this;	
			DontDestroyOnLoad(gameObject);
		}
		else if (_instance != this) 
		{
			Debug.LogWarning("A singleton already exists! Destroying new one.");
			Destroy (this);
		}

	}

	static T _instance;
	public static T Instance {
		
		get{			
			//만약 인스턴스가 존재하지 않았다면..
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(T)) as T;
				if(_instance == null){
					Debug.Log(typeof(T).Name + " Instance Create");
					// A new object has no AudioSource, and audio would be null without one.
					GameObject obj = new GameObject(typeof(T).Name);
					obj.AddComponent<AudioSource>();
					_instance = obj.AddComponent<T>();	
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

	public void SOUNDPLAY_EFFECT (string _name, float _delay) {
		StartCoroutine(DelayPlay(_name, _delay));
	}

	IEnumerator DelayPlay(string _name, float _delay) {
		yield return new WaitForSeconds(_delay);
		SOUNDPLAY_EFFECT(_name);
	}
	
	public void SOUNDEFFECT_ON(){
		audio.volume = 1f;	
	}

	public void SOUNDEFFECT_OFF(){		
		audio.volume = 0f;
	}
}
