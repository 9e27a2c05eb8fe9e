// Stand-in for iTween: tweens a GameObject's position, scale or rotation from a component added to it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	// "move", "scale", "rotate" or "shake", with the arguments of the call (keys lower case, numbers as float).
	public string type;
	public Hashtable tweenArguments;
	public bool isRunning;

	float m_fCreated;
	float m_fDelay;
	float m_fTime = 1f;
	float m_fRunning;
	bool m_bLocal;
	Vector3 m_vFrom;
	Vector3 m_vTo;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		// An odd trailing argument is silently dropped in this stub, whereas iTween's Hash logs an
		// error and returns null.
		for (int i = 0; i + 1 < args.Length; i += 2)
			table.Add(args[i], args[i + 1]);
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "move");
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "scale");
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, args, "rotate");
	}

	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Launch(target, args, "shake");
	}

	// Turns the object toward "looktarget" (a Vector3 or Transform) at once; called every frame by its user.
	public static void LookUpdate(GameObject target, Hashtable args)
	{
		Hashtable a = CleanArgs(args);
		object look = a["looktarget"];
		if (look is Transform)
			target.transform.LookAt((Transform)look);
		else if (look is Vector3)
			target.transform.LookAt((Vector3)look);
	}

	static Hashtable CleanArgs(Hashtable args)
	{
		Hashtable clean = new Hashtable(args.Count);
		foreach (DictionaryEntry e in args)
		{
			object v = e.Value;
			if (v is int || v is double || v is long)
				v = Convert.ToSingle(v);
			clean[e.Key.ToString().ToLowerInvariant()] = v;
		}
		return clean;
	}

	static void Launch(GameObject target, Hashtable args, string type)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.type = type;
		tween.tweenArguments = CleanArgs(args);
		tween.m_fCreated = Time.time;
		if (tween.tweenArguments.Contains("delay"))
			tween.m_fDelay = (float)tween.tweenArguments["delay"];
		if (tween.tweenArguments.Contains("time"))
			tween.m_fTime = (float)tween.tweenArguments["time"];
		tween.m_bLocal = tween.tweenArguments.Contains("islocal") && (bool)tween.tweenArguments["islocal"];
	}

	void Update()
	{
		if (tweenArguments == null)
			return;
		if (!isRunning)
		{
			if (Time.time - m_fCreated < m_fDelay)
				return;
			TweenStart();
			if (tweenArguments == null)
				return;
		}
		if (m_fRunning < m_fTime)
		{
			Apply(m_fRunning / m_fTime);
			m_fRunning += Time.deltaTime;
		}
		else
			TweenComplete();
	}

	// A new tween of the same kind replaces the running one, unless both have the same arguments.
	void TweenStart()
	{
		foreach (iTween other in GetComponents<iTween>())
		{
			if (other == this || !other.isRunning || other.type != type || other.tweenArguments == null)
				continue;
			if (SameArguments(other.tweenArguments, tweenArguments))
			{
				Dispose();
				return;
			}
			other.Dispose();
		}
		isRunning = true;
		if (type == "scale")
			m_vFrom = transform.localScale;
		else if (type == "rotate")
			m_vFrom = m_bLocal ? transform.localEulerAngles : transform.eulerAngles;
		else
			m_vFrom = m_bLocal ? transform.localPosition : transform.position;
		m_vTo = m_vFrom;
		if (type == "shake")
			m_vTo = Vector3.zero;
		// Only the x, y and z keys set the end values here; iTween also reads a "position",
		// "scale", "rotation" or "amount" Vector3 or Transform, plus "speed", "easetype" and
		// "looptype", all of which this stub ignores.
		if (tweenArguments.Contains("x"))
			m_vTo.x = (float)tweenArguments["x"];
		if (tweenArguments.Contains("y"))
			m_vTo.y = (float)tweenArguments["y"];
		if (tweenArguments.Contains("z"))
			m_vTo.z = (float)tweenArguments["z"];
		if (type == "rotate")
			m_vTo = new Vector3(Shortest(m_vFrom.x, m_vTo.x), Shortest(m_vFrom.y, m_vTo.y), Shortest(m_vFrom.z, m_vTo.z));
	}

	static bool SameArguments(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count)
			return false;
		foreach (DictionaryEntry e in b)
		{
			if (!a.Contains(e.Key) || !Equals(a[e.Key], e.Value))
				return false;
		}
		return true;
	}

	// The end angle that turns the short way from the start angle.
	static float Shortest(float from, float to)
	{
		float d = (to - from) % 360f;
		if (d > 180f)
			d -= 360f;
		else if (d < -180f)
			d += 360f;
		return from + d;
	}

	// Linear interpolation for every ease type.
	void Apply(float t)
	{
		if (type == "shake")
		{
			float left = 1f - t;
			Vector3 offset = new Vector3(UnityEngine.Random.Range(-m_vTo.x * left, m_vTo.x * left),
				UnityEngine.Random.Range(-m_vTo.y * left, m_vTo.y * left),
				UnityEngine.Random.Range(-m_vTo.z * left, m_vTo.z * left));
			SetVector(m_vFrom + offset);
			return;
		}
		SetVector(m_vFrom + (m_vTo - m_vFrom) * t);
	}

	void SetVector(Vector3 v)
	{
		if (type == "scale")
			transform.localScale = v;
		else if (type == "rotate")
		{
			if (m_bLocal)
				transform.localEulerAngles = v;
			else
				transform.eulerAngles = v;
		}
		else if (m_bLocal)
			transform.localPosition = v;
		else
			transform.position = v;
	}

	void TweenComplete()
	{
		Hashtable args = tweenArguments;
		Apply(1f);
		Dispose();
		// Only "oncomplete" is called here; iTween also sends "onstart" and "onupdate" callbacks,
		// which this stub never calls.
		object name = args["oncomplete"];
		if (name is string && (string)name != "")
		{
			GameObject target = args["oncompletetarget"] as GameObject;
			if (target == null)
				target = gameObject;
			object param = args["oncompleteparams"];
			if (param == null)
				target.SendMessage((string)name, SendMessageOptions.DontRequireReceiver);
			else
				target.SendMessage((string)name, param, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Dispose()
	{
		isRunning = false;
		tweenArguments = null;
		Destroy(this);
	}
}
