/*
 * Same height check as the main level with a tighter band, -2 to 50, and it loads the GameOverPlay
 * scene instead. Subscribing in Start and unsubscribing in OnDestroy keeps the static event from
 * holding a destroyed object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameovertutorial : MonoBehaviour {
    Rigidbody2D rb;
    float gameOverDown = -2f;
    float gameOverUp = 50f;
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

        // Example: y = 50.1 is above 50, so every subscriber is hidden and made kinematic before
        // the scene changes.
        if (transform.localPosition.y < gameOverDown || transform.localPosition.y > gameOverUp) {
            GameEventManager.TriggerGameOver ();
            SceneManager.LoadScene("GameOverPlay");
            Debug.Log("Die");
        }
    }

    void GameOver(){
        GetComponent<Renderer>().enabled = false;
        rb.isKinematic = true;

	
		

    }
}
