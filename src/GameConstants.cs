using UnityEngine;

public class GameConstants {

	// The scene that the Loading scene loads next.
	public static string sceneToLoad;
	public static bool wasInGamePlay;
}
