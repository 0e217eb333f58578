/*
 * On its first frame, loads whatever scene GameConstants.sceneToLoad names.
 */
using UnityEngine;

public class LoadingScript : MonoBehaviour {

	void Start () 
	{
		Application.LoadLevel (GameConstants.sceneToLoad);
	}
}
