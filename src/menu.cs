using UnityEngine;
using UnityEngine.SceneManagement;


public class menu : MonoBehaviour {

	public void TapToStart () {
		// Start goes through the instruction gallery before any play scene.
		SceneManager.LoadScene ("GameInstruction");
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
