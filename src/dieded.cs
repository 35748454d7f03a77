using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Button handlers for the game-over screens; each one replaces the current scene, so nothing from
/// the failed run carries over.
/// </summary>
public class dieded : MonoBehaviour {
	public void Restart () {
		SceneManager.LoadScene ("GamePlay");
	}

	public void RestartPlay () {
		SceneManager.LoadScene ("GameTutorial");
	}

	public void Goback () {
		SceneManager.LoadScene ("GameMenu");
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
