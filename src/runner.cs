/*
 * Drives the player. FixedUpdate moves it right and sets the grounded flag with a circle overlap
 * test. Update handles jumps, refilled to extraJumpValue on each landing, and sets the land and
 * jump animator values. When the SwitchGravity component reports that the player is not facing up,
 * jumps point downward. Touching a ball object destroys it and adds scoreValue to the shown score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class runner : MonoBehaviour {
	public float speed;
	public float jumpForce;
	Rigidbody2D rb;
	public GameObject Runner;
	public SwitchGravity switchGravity;
	bool inverted;
    public Text point;
    public float scoreValue;
    public float originalScore;
	public Transform groundCheck;
	bool isGrounded;
	public float checkradius;
	public LayerMask whatisGround;
    private int extraJump;
    public int extraJumpValue;
    private Animator anim;


	// Use this for initialization
	void Awake () {
        extraJump = extraJumpValue;
		rb = GetComponent<Rigidbody2D> ();
		switchGravity = rb.GetComponent<SwitchGravity> ();
		anim = GetComponent<Animator> ();
		inverted = false;
		GameEventManager.GameOver += GameOver;
	}

	void OnDestroy () {
		GameEventManager.GameOver -= GameOver;
	}

	void GameOver(){
		GetComponent<Renderer>().enabled = false;
		rb.isKinematic = true;
	}

        
	// Update is called once per frame
	void Update () {
		
		if (isGrounded) {
			anim.SetBool ("land", false);
			anim.ResetTrigger ("jump");
			// Refilling the count while grounded means each landing allows extraJumpValue jumps
			// again.
			extraJump = extraJumpValue;
		}

		if ((Input.GetKeyDown(KeyCode.Space) && extraJump > 0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && extraJump > 0)) {
                rb.velocity = Vector2.up * jumpForce;
                extraJump--;
                anim.SetTrigger ("jump");
                inverted = false;
            
            // This replaces the upward velocity, so an inverted player jumps toward its flipped
            // floor.
            if (!switchGravity.facingUp) {
                rb.velocity = -Vector2.up * jumpForce;
                inverted = true;
            }
                
        }


		
		// Falling means negative y when upright and positive y when inverted; either case sets
		// land.
		if (rb.velocity.y < 0f && inverted == false) {
			anim.SetBool ("land", true);

		}
		if (rb.velocity.y > 0f && inverted == true) {
			anim.SetBool ("land", true);

		}



	

	}
		
	void FixedUpdate(){
		isGrounded = Physics2D.OverlapCircle (groundCheck.position, checkradius, whatisGround);
		

		// -Vector3.left is (1,0,0); example: speed 5 with a 0.02 step moves 0.1 units right.
		Runner.transform.position -= Vector3.left * (speed * Time.fixedDeltaTime);
		handleLayers (); 
	}


    void handleLayers(){
        if (!isGrounded) {
            // Animator layer 1 gets full weight while airborne and none on the ground.
            anim.SetLayerWeight (1, 1);
        } else {
            anim.SetLayerWeight (1, 0);
        }
    }

    public void updateScore(){
        originalScore += scoreValue;
        point.text = ":" + originalScore;
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.CompareTag ("ball")) {
            Destroy (other.gameObject);
            updateScore();
        }
    }
        

	


	


}
