// Stand-in for Unity's asset and media classes (no art, no sound): clips, audio source, animation, material, renderer, GUIText.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		float m_start = -1f;

		public bool isPlaying { get { return m_start >= 0f && clip != null && (loop || Time.time - m_start < clip.length); } }
		public void Play() { m_start = Time.time; }
		public void Stop() { m_start = -1f; }
		/// <summary>
		/// Pause here forgets the start time as Stop does, so a later Play restarts the clip;
		/// Unity's Pause keeps the position and Play resumes from it.
		/// </summary>
		public void Pause() { m_start = -1f; }
		public void PlayOneShot(AudioClip shot) { }
		public void PlayOneShot(AudioClip shot, float volumeScale) { }
	}

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
	}

	// Keeps which clip plays and since when; a clip plays for its length (1 s by default) unless it loops.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public WrapMode wrapMode;
		public bool playAutomatically = true;
		Dictionary<string, AnimationClip> m_clips = new Dictionary<string, AnimationClip>();
		AnimationClip m_playing;
		float m_start;

		public void AddClip(AnimationClip c, string newName) { c.name = newName; m_clips[newName] = c; }
		public AnimationClip GetClip(string name)
		{
			AnimationClip c;
			if (!m_clips.TryGetValue(name, out c))
			{
				c = new AnimationClip();
				c.name = name;
				m_clips[name] = c;
			}
			return c;
		}

		public bool Play()
		{
			if (clip == null) return false;
			return Play(clip.name);
		}
		public bool Play(string name)
		{
			m_playing = GetClip(name);
			m_start = Time.time;
			return true;
		}
		public bool CrossFade(string name) { return Play(name); }

		public bool IsPlaying(string name) { return m_playing != null && m_playing.name == name && Running(); }
		public bool isPlaying { get { return m_playing != null && Running(); } }
		bool Running()
		{
			bool loops = m_playing.wrapMode == WrapMode.Loop || (m_playing.wrapMode == WrapMode.Default && wrapMode == WrapMode.Loop);
			return loops || Time.time - m_start < m_playing.length;
		}
		public void Stop() { m_playing = null; }
		public void Stop(string name) { if (m_playing != null && m_playing.name == name) m_playing = null; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material() { }
		public Material(Material source) { color = source.color; mainTexture = source.mainTexture; name = source.name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		/// <summary>
		/// sharedMaterial and material are one object here; in Unity, reading material gives the
		/// renderer its own copy, so editing it leaves sharedMaterial unchanged.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return new Material[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }
	}

	public class MeshRenderer : Renderer { }

	public class GUIText : Behaviour
	{
		public string text = "";
	}
}
