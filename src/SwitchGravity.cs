using UnityEngine;
using UnityEngine.SceneManagement;

public class SwitchGravity : MonoBehaviour {



public float gravityScale;
	Rigidbody2D rb;
	bool top;
	public GameObject Runner;

	public bool facingUp = true;
		//boolean to check if the player is initially facing up
	

	
	
	// Use this for initialization
	void Start () {

		Runner = gameObject;


		rb = GetComponent<Rigidbody2D>();

}
	
	void OnTriggerEnter2D(Collider2D collider){

		if(collider.gameObject.CompareTag("portal")){
			Debug.Log ("Gravity Switch!");
			// Negating the scale inverts gravity; passing a second portal restores it.
			rb.gravityScale *= -1;
			//switch the direction
			Flip ();
		}

		if (collider.tag == "door") {
			// Single mode unloads the current level before the end scene loads.
			SceneManager.LoadScene ("GameEnd", LoadSceneMode.Single);
		}

		if(collider.tag == "door2"){
			SceneManager.LoadScene("WorkInProgress", LoadSceneMode.Single);
		}

	}


	// Update is called once per frame
	void Update(){
		
		
	}

	void Flip(){
		
		// The runner reads facingUp to choose its jump direction, so it must flip together with
		// gravity.
		facingUp = !facingUp; //Whenever the player switches, facingUp would be the opposite
		Vector3 scale = transform.localScale;
		// Mirroring Y scale turns the sprite upside down to match the new gravity.
		scale.y *= -1;
		transform.localScale = scale;

	}



}	
