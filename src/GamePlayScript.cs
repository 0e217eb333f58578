/*
 * Drives a level's opening: on a fresh load a coroutine plays a phone call and dialogue clips in
 * turn, each wait sized to a clip or animation, then sets animdone. Update reacts once, and timed
 * Invokes chain EndCameraAnim into StartGame, which switches to the playable camera, car and map.
 * A restart or the skip button jumps straight to StartGame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GamePlayScript : MonoBehaviour {

	/// <summary>
	/// Static so it outlives the scene load; the level-end panels set it and Start clears it.
	/// </summary>
	public static bool isRestartButtonClicked = false;
	public Text objText;
	bool animdone;
	bool oneTimeOnly;

	public GameObject PlayerCh;
	public GameObject OriginalCh;
	
	public GameObject animCamera1;
	public GameObject animCamera2;
	public GameObject MainCamera;
	public GameObject Main;
	public GameObject DummyCar;
	public GameObject OriginalCar;
	
	public GameObject Map;

	public Material mat1;
	public Material mat2;
	
	public Material mat11;
	public Material mat12;
	public Material mat13;

	void Start () {

		PelderixAdSdk.MelrovikAds.destroyBanners();

		animdone = false;
		oneTimeOnly = false;

		PelderixAdSdk.MelrovikAds.logScreen("Level "+Application.loadedLevel);

		// A restart skips the intro; a fresh load plays it.
		if (isRestartButtonClicked) {
			isRestartButtonClicked = false;
			SkipButtonClicked();
		} else {
			StartCoroutine(Conversation());
		}
	}

	IEnumerator Conversation () {

		GameObject.Find("PhoneRing").audio.Play();
		// The ring plays in full, followed by a three-second pause, before the camera animation
		// starts.
		yield return new WaitForSeconds(GameObject.Find("PhoneRing").audio.clip.length + 3);
		animCamera1.GetComponent<Animator>().enabled = true;
		// Waits for the length of the clip on layer 0 as read right after enabling the Animator.
		yield return new WaitForSeconds(animCamera1.GetComponent<Animator>().GetCurrentAnimationClipState(0).Length);
		GameObject.Find("titanGarage").audio.Play();
		GameObject.Find("PhoneRing").audio.Stop();
		yield return new WaitForSeconds(GameObject.Find("titanGarage").audio.clip.length);
		GameObject.Find("Helpme").audio.Play();
		yield return new WaitForSeconds(GameObject.Find("Helpme").audio.clip.length);
		GameObject.Find("Recoveryontheway").audio.Play();
		yield return new WaitForSeconds(GameObject.Find("Recoveryontheway").audio.clip.length);
		PlayerCh.GetComponent<Animator>().SetBool("end",true);
		yield return new WaitForSeconds(PlayerCh.GetComponent<Animator>().GetCurrentAnimationClipState(0).Length);
		animdone = true;

	}

	void Update () {

		if (animdone)
		{
			// oneTimeOnly limits this branch to a single frame, so the fullscreen bool is set and
			// EndCameraAnim scheduled only once.
			if (!oneTimeOnly)
			{
				oneTimeOnly = true;
				animCamera1.GetComponent<Animator>().SetBool("fullscreen",true);
				Invoke("EndCameraAnim", animCamera1.GetComponent<Animator>().GetCurrentAnimationClipState(0).Length);
			}
		}
		
	}

	void EndCameraAnim()
	{
		PlayerCh.SetActive(false);
		OriginalCh.SetActive(true);
		GameObject.Find("man_getting_in_car").animation["Take 001"].speed = 2;
		GameObject.Find("man_getting_in_car").animation.Play("Take 001");
		// The clip plays at double speed, so half its length is its real duration: a 4-second take
		// ends after 2 seconds, when StartGame runs.
		Invoke("StartGame",GameObject.Find("man_getting_in_car").animation["Take 001"].length/2);
	}

	void StartGame(){
		animCamera1.SetActive(false);
		animCamera2.SetActive(false);
		MainCamera.SetActive(true);
		DummyCar.SetActive(false);
		OriginalCar.SetActive(true);
		Main.SetActive(true);
		Map.SetActive(true);
		GameObject.Find("GP").audio.Play();
	}
	public void SkipButtonClicked()
	{
		// Stops the dialogue coroutine so it cannot keep playing clips or set animdone after the
		// game has started.
		StopAllCoroutines ();
		GameObject.Find("PhoneRing").audio.Stop();
		GameObject.Find("titanGarage").audio.Stop();
		GameObject.Find("Helpme").audio.Stop();
		GameObject.Find("Recoveryontheway").audio.Stop();
		PlayerCh.SetActive (false);
		OriginalCh.SetActive (false);
		StartGame ();
	}
	void OnApplicationQuit()
	{
		Debug.Log("   *****   Unity3D :     OnApplicationQuit()    called");
		PelderixAdSdk.MelrovikAds.onApplicationQuit ();
	}
}
