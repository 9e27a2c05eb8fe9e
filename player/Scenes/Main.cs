// Scene "Main": set up by its own builder.
using UnityEngine;

public static partial class Scenes
{
	static void SetUpMain()
	{
		Camera();
	}
}
