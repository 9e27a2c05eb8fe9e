// The start: the Unity player's part. Loads the first scene, runs the frames and takes typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// Frames step the engine by this fixed 1/30 s, so commands turn seconds into frames with × 30:
	/// "wait 1.5" runs Round(45) = 45 frames.
	/// </summary>
	public const float FrameTime = 1f / 30f;

	public static void Main(string[] args)
	{
		string lang = "English";
		// The bound i + 1 < args.Length means a trailing "--lang" with no value is ignored; if the
		// flag repeats, the last pair wins.
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--lang") lang = args[i + 1];
		Start(lang);
		string line;
		// Reading stops when the engine asks to quit, when standard input ends (ReadLine gives
		// null), or when Do returns false.
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (!Do(line)) break;
		}
	}

	/// <summary>Starts the game from its first scene, as the Unity player does at launch.</summary>
	public static void Start(string lang)
	{
		EngineHost.Reset();
		SystemLanguage language;
		// The name is matched case-insensitively against SystemLanguage, so "korean" works; any
		// name that fails to parse falls back to English.
		EngineHost.Language = Enum.TryParse(lang, true, out language) ? language : SystemLanguage.English;
		// The loader is set before LoadScene so that loading "Prologue" is built by Scenes.Load.
		EngineHost.SceneLoader = Scenes.Load;
		EngineHost.LoadScene("Prologue");
		Frames(1);
	}

	static void Print(string s)
	{
		EngineHost.Output(s);
	}

	public static void Frames(int n)
	{
		// The quit check runs before each step, so a quit raised mid-run stops the remaining
		// frames.
		for (int i = 0; i < n && !EngineHost.QuitRequested; i++)
			EngineHost.Step(FrameTime);
	}

	static void Mouse(float x, float y, bool down)
	{
		// Position and button state are set first, then one frame runs, so the game reads them
		// during that frame.
		EngineHost.MousePosition = new Vector3(x, y, 0f);
		EngineHost.MouseButton = down;
		Frames(1);
	}

	static float F(string s)
	{
		// InvariantCulture makes "0.5" parse the same whatever the machine's locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>Runs one command line; false on quit.</summary>
	public static bool Do(string line)
	{
		// Runs of spaces give no empty entries, and a blank line does nothing and keeps the loop
		// going.
		string[] a = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return true;
		// Missing arguments or bad numbers throw here; the catch prints the message, so one bad
		// line never ends the session.
		try
		{
			switch (a[0])
			{
				case "wait":
					Frames((int)Math.Round(F(a[1]) * 30f));
					Print("waited " + a[1] + " s");
					break;
				case "frames":
					Frames(int.Parse(a[1]));
					Print("ran " + a[1] + " frames");
					break;
				case "click":
					Click(FindActive(a[1]), a[1]);
					break;
				case "button":
					Click(FindButton(int.Parse(a[1])), "button " + a[1]);
					break;
				case "input":
					{
						GameObject go = FindActive(a[1]);
						UIInput input = go == null ? null : go.GetComponentInChildren<UIInput>();
						if (input == null) { Print("no input " + a[1]); break; }
						// The value is everything after the first occurrence of the name in the
						// trimmed line, with inner spaces kept: "input Name hello world" sets
						// "hello world"; with no text after the name it is cleared.
						input.value = a.Length > 2 ? line.Trim().Substring(line.Trim().IndexOf(a[1]) + a[1].Length).Trim() : string.Empty;
						Print("input " + a[1] + " = " + input.value);
					}
					break;
				case "tap":
					Mouse(F(a[1]), F(a[2]), true);
					Mouse(F(a[1]), F(a[2]), false);
					Print("tapped " + a[1] + " " + a[2]);
					break;
				case "drag":
					{
						float x1 = F(a[1]), y1 = F(a[2]), x2 = F(a[3]), y2 = F(a[4]);
						Mouse(x1, y1, true);
						// Press at the start, ten pressed frames moving in even steps (i = 5 is
						// the midpoint), then release at the end: twelve frames in all.
						for (int i = 1; i <= 10; i++)
							Mouse(x1 + (x2 - x1) * i / 10f, y1 + (y2 - y1) * i / 10f, true);
						Mouse(x2, y2, false);
						Print("dragged " + a[1] + " " + a[2] + " to " + a[3] + " " + a[4]);
					}
					break;
				case "hold":
					{
						// "hold 100 200 0.5" keeps the button down for Round(15) = 15 frames, then
						// releases it in a 16th frame.
						int n = (int)Math.Round(F(a[3]) * 30f);
						for (int i = 0; i < n; i++) Mouse(F(a[1]), F(a[2]), true);
						Mouse(F(a[1]), F(a[2]), false);
						Print("held " + a[1] + " " + a[2] + " for " + a[3] + " s");
					}
					break;
				case "key":
					EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), a[1], true));
					Frames(2); // down for one frame, then up, so the next press is a new one
					Print("pressed " + a[1]);
					break;
				case "show":
					Show();
					break;
				case "quit":
					return false;
				default:
					Print("unknown command " + a[0]);
					break;
			}
		}
		catch (Exception e)
		{
			Print("error: " + e.Message);
		}
		// A command that makes the game quit also ends the loop in Main.
		return !EngineHost.QuitRequested;
	}

	static GameObject FindActive(string name)
	{
		// If the direct lookup finds nothing, the scene objects are scanned for an active one with
		// exactly this name; the first match wins.
		GameObject go = GameObject.Find(name);
		if (go != null) return go;
		foreach (GameObject o in EngineHost.SceneObjects())
			if (o != null && o.activeInHierarchy && o.name == name) return o;
		return null;
	}

	static GameObject FindButton(int index)
	{
		// Among several active buttons with the same index, the first in scene order is returned.
		foreach (GameObject o in EngineHost.SceneObjects())
		{
			if (o == null || !o.activeInHierarchy) continue;
			ButtonManager bm = o.GetComponent<ButtonManager>();
			if (bm != null && bm.ButtonIndex == index) return o;
		}
		return null;
	}

	/// <summary>NGUI sends OnClick to the tapped object; the frame after it runs as usual.</summary>
	static void Click(GameObject go, string what)
	{
		if (go == null) { Print("no active object " + what); return; }
		Print("click " + Path(go));
		// DontRequireReceiver means an object with no OnClick handler is clicked without an error;
		// the frame that follows runs the posted call.
		EngineHost.Post(delegate { go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); });
		Frames(1);
	}

	public static string Path(GameObject go)
	{
		string p = go.name;
		// The path is built upward through the parents, e.g. "Title/btn_start".
		for (Transform t = go.transform.parent; t != null; t = t.parent) p = t.name + "/" + p;
		return p;
	}

	static void Show()
	{
		Print("scene: " + EngineHost.LoadedScene);
		foreach (GameObject o in EngineHost.SceneObjects())
		{
			if (o == null || !o.activeInHierarchy) continue;
			UILabel label = o.GetComponent<UILabel>();
			// Only enabled labels on active objects are listed.
			if (label != null && label.enabled) Print("  " + Path(o) + ": " + label.text);
		}
		// If UserInfo.Instance is missing, the exception is caught in Do and printed as an error.
		Print("gold: " + UserInfo.Instance.MY_GOLD + " cube: " + UserInfo.Instance.MY_CUBE + " nickname: " + UserInfo.Instance.MY_NICKNAME);
	}
}
