// Scene set-up: what Unity's scene files would hold, as blank placeholders carrying the project's components.
using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Called by the engine, inside its scene load, for each scene the code asks for (names match without regard to case).</summary>
	public static void Load(string name)
	{
		switch (name.ToLowerInvariant())
		{
			case "prologue": SetUpPrologue(); break;
			case "intro": SetUpIntro(); break;
			case "main": SetUpMain(); break;
			case "game": SetUpGame(); break;
			case "game_boss": SetUpGameBoss(); break;
			default: throw new ArgumentException("no scene " + name);
		}
		Build.FillAll();
		if (after != null) { EngineHost.Post(after); after = null; }
	}

	/// <summary>Set-up that needs the scene's Awake to have run (texts in the player's language); runs in the first frame.</summary>
	static Action after;

	/// <summary>The scene's camera: Camera.main and NGUI's event camera.</summary>
	static GameObject Camera()
	{
		GameObject cam = Build.Obj("Main Camera", null);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<UICamera>();
		cam.transform.position = new Vector3(0f, 10f, 0f);
		cam.transform.eulerAngles = new Vector3(90f, 0f, 0f);
		return cam;
	}

	static void SetUpPrologue()
	{
		Camera();
		GameObject mgr = Build.Obj("PrologueManager", null);
		mgr.AddComponent<AudioSource>();
		PrologueManager pm = mgr.AddComponent<PrologueManager>();
		UILabel story = Build.Label("Prologue_Text", mgr, string.Empty);
		pm.t_Prologue_Text = story.transform;
		after = delegate { story.text = Cs_Localization.Instance.GetText(150); };
		pm.t_Prologue_Text.localPosition = new Vector3(0f, -930f, 0f);
		ButtonManager next = Build.Button(15, "btn_next", null);
		pm.lbl_NextButton = Build.Label("Label_Next", next.gameObject, string.Empty);
	}
}
