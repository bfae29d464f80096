using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Shown after winning; pressing Enter returns the player to the main menu.
/// </summary>
public class ClearDirector : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Return)) {
			SceneManager.LoadScene ("MenuScene");
		}
	}
}
