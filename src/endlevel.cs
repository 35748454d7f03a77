/*
 * Button handlers that each load one scene by name, replacing the current scene; Quit and
 * backToStart both load the same menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class endlevel : MonoBehaviour {

	public void LevelEnded () {
		SceneManager.LoadScene ("GameEnd");
	}

	public void Continue () {
		SceneManager.LoadScene ("GamePlay");
	}

	public void Quit () {
		SceneManager.LoadScene ("GameMenu");
	}

	public void backToStart () {
		SceneManager.LoadScene ("GameMenu");
	}

	public void dialogue () {
		SceneManager.LoadScene ("Dialogue");
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
