/*
 * Checks the object's local height every frame, and once the height leaves the band from -4 to 60
 * it broadcasts game over and loads the GameOver scene. Its own handler, subscribed in Start and
 * removed in OnDestroy, hides the object and stops physics from moving it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameoverone : MonoBehaviour {
	Rigidbody2D rb;
	float gameOverDown = -4f;
	float gameOverUp = 60f;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D>();
		GameEventManager.GameOver += GameOver;
	}

	void OnDestroy () {
		GameEventManager.GameOver -= GameOver;
	}
	
	// Update is called once per frame
	void Update () {

		// Example: y = -4.5 is below -4, so the event fires before the scene loads; y = -4 exactly
		// stays in play.
		if (transform.localPosition.y < gameOverDown || transform.localPosition.y > gameOverUp) {
			GameEventManager.TriggerGameOver ();
			SceneManager.LoadScene("GameOver");
            Debug.Log("Die");
        }
	}

	void GameOver(){
		GetComponent<Renderer>().enabled = false;
		rb.isKinematic = true;

	
		

	}
}
