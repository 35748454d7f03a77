/*
 * Pages through a sprite gallery. Update draws gallery[i] every frame. The buttons move i but keep
 * it inside the array. A mouse press while i is 7 arms play, so the next BtnNext loads the
 * tutorial scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class instructions : MonoBehaviour {

	public Sprite[] gallery;
	public Image displayImage;
	public Button nextImg, prevImg;
	public int i;
	bool play;




	// Use this for initialization
	void Start () {
		play = false;
	}
	
	// Update is called once per frame
	void Update () {
		displayImage.sprite = gallery[i];

		if (Input.GetMouseButtonDown(0) && i == 7) {
			play = true;
		}
		
	}

	public void BtnNext () {
		if (i + 1 < gallery.Length) {
			i++;
		}
		if (play) {
			SceneManager.LoadScene ("GameTutorial");
		}
		
	}

	public void BtnPrev () {
		if (i - 1 >= 0) {
			i--;
		}
		
	}

}
