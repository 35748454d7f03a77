// The engine's part, played by a console program: it builds each scene's objects with the Inspector's values,
// calls the scripts' messages, feeds typed input (a line a frame) and loads the scenes that the scripts ask for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host {
	public string scene;
	List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
	GameObject player;
	Image image;
	Text score;

	/// <summary>
	/// Reads until the end of input, one frame per line, and prints the line that Frame returns for
	/// it.
	/// </summary>
	public static void Main () {
		var host = new Host ("GameMenu");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine (host.Frame (line));
		}
	}

	public Host (string scene) {
		Load (scene);
	}

	/// <summary>
	/// Only the first word picks the command, and "at" and "vel" expect two numbers after it. The
	/// Input fields are rewritten every frame, so a key, touch or click lasts one frame: after
	/// "space" then "", GetKeyDown(Space) is true only in the first frame.
	/// </summary>
	public string Frame (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		string word = words.FirstOrDefault () ?? "";
		Input.keyDown = word == "space" ? KeyCode.Space : KeyCode.None;
		Input.touches = word == "touch" ? new[] { new Touch { phase = TouchPhase.Began } } : new Touch[0];
		Input.mouseButtonDown = word == "click";
		// player is null outside GamePlay and GameTutorial, so there these words fall through to
		// the button lookup below.
		if (player && word == "at") {
			player.transform.position = new Vector3 (Number (words[1]), Number (words[2]), 0);
		} else if (player && word == "vel") {
			player.GetComponent<Rigidbody2D> ().velocity = new Vector2 (Number (words[1]), Number (words[2]));
		} else if (player && new[] { "ball", "portal", "door", "door2" }.Contains (word)) {
			Enter (word);
		} else if (!new[] { "", "space", "touch", "click" }.Contains (word)) {
			// A UI Button's On Click: the public method of that name on a script of this scene.
			if (!scripts.Any (script => script.GetType ().GetMethod (word, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null)) {
				// An unknown name ends the frame here, with no FixedUpdate, no Update and no
				// pending scene load.
				return "no script of " + scene + " has " + word;
			}
			Send (word);
		}
		Send ("FixedUpdate");
		Send ("Update");
		// The state is read before a requested load, so the line describes the scene that asked
		// for it.
		string shown = Show ();
		if (SceneManager.sceneToLoad != null) {
			shown += ", loading " + SceneManager.sceneToLoad;
			// Load clears the request before Awake and Start run, so a scene requested from those
			// waits until the end of the next frame.
			Load (SceneManager.sceneToLoad);
		}
		return shown;
	}

	// The player enters a new object with that tag.
	public GameObject Enter (string tag) {
		// The collider is not added to Physics2D.colliders, so ground checks never find it; the
		// returned object lets a caller test it afterwards.
		var other = new GameObject { tag = tag }.AddComponent<Collider2D> ();
		Send ("OnTriggerEnter2D", other);
		return other.gameObject;
	}

	static float Number (string word) {
		// Invariant culture keeps "0.2" a decimal under any locale; text that is not a number
		// throws FormatException.
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	string Show () {
		if (image) {
			return scene + " image=" + image.sprite.name;
		}
		if (!player) {
			return scene;
		}
		var body = player.GetComponent<Rigidbody2D> ();
		var anim = player.GetComponent<Animator> ();
		return FormattableString.Invariant ($"{scene} x={player.transform.position.x:0.###} y={player.transform.position.y:0.###} vy={body.velocity.y:0.###} gravity={body.gravityScale} scaleY={player.transform.localScale.y} land={anim.GetBool ("land")} jump={anim.GetBool ("jump")} layer1={anim.GetLayerWeight (1)} score={score.text} shown={player.GetComponent<Renderer> ().enabled} kinematic={body.isKinematic}");
	}

	// Ends the loaded scene: OnDestroy on all its scripts, then its objects are destroyed.
	public void Unload () {
		Send ("OnDestroy");
		scripts.ForEach (script => UnityEngine.Object.Destroy (script.gameObject));
		scripts.Clear ();
		// The collider list is static, so without this the old scene's ground would still be found
		// by OverlapCircle.
		Physics2D.colliders.Clear ();
		player = null;
		image = null;
	}

	void Load (string name) {
		Unload ();
		scene = name;
		SceneManager.sceneToLoad = null;
		var holder = new GameObject ();
		// Scene names not listed here, such as Dialogue, GameEnd or WorkInProgress, get the
		// endlevel script.
		switch (name) {
		case "GameMenu":
			Add<menu> (holder);
			break;
		case "GameInstruction":
			var gallery = Enumerable.Range (0, 8).Select (n => new Sprite { name = "instruction" + n }).ToArray ();
			image = new GameObject ().AddComponent<Image> ();
			image.sprite = gallery[0];
			var instructions = Add<instructions> (holder);
			instructions.gallery = gallery;
			instructions.displayImage = image;
			instructions.nextImg = new GameObject ().AddComponent<Button> ();
			instructions.prevImg = new GameObject ().AddComponent<Button> ();
			break;
		case "GamePlay":
		case "GameTutorial":
			player = new GameObject ();
			player.AddComponent<Rigidbody2D> ();
			player.AddComponent<Animator> ();
			player.AddComponent<Renderer> ();
			// Ground on layer 8, centred at y -1 and one unit tall, so its top is at y -0.5, and
			// whatisGround 1 << 8 = 256 selects that layer. With the player at y 0, the ground
			// check at -0.5 touches it; at y 2 the check sits at 1.5, two units off, beyond
			// checkradius 0.2.
			var ground = new GameObject { layer = 8 }.AddComponent<Collider2D> ();
			ground.transform.position = new Vector3 (0, -1, 0);
			ground.size = new Vector2 (100000, 1);
			Physics2D.colliders.Add (ground);
			score = new GameObject ().AddComponent<Text> ();
			score.text = ":0";
			var runner = Add<runner> (player);
			runner.speed = 5;
			runner.jumpForce = 7;
			runner.extraJumpValue = 2;
			runner.scoreValue = 5;
			runner.checkradius = 0.2f;
			runner.Runner = player;
			runner.groundCheck = new Transform { parent = player.transform, localPosition = new Vector3 (0, -0.5f, 0) };
			runner.whatisGround = 1 << 8;
			runner.point = score;
			Add<SwitchGravity> (player);
			if (name == "GamePlay") {
				Add<gameoverone> (player);
			} else {
				Add<gameovertutorial> (player);
			}
			break;
		case "GameOver":
		case "GameOverPlay":
			Add<dieded> (holder);
			break;
		default:
			Add<endlevel> (holder);
			break;
		}
		// Awake and Start run only after every field above is set, in the order the scripts were
		// added.
		Send ("Awake");
		Send ("Start");
	}

	T Add<T> (GameObject owner) where T : MonoBehaviour, new () {
		// Only scripts added here enter the list that Send walks; components added directly, like
		// the Rigidbody2D, get no messages.
		var script = owner.AddComponent<T> ();
		scripts.Add (script);
		return script;
	}

	// The engine calls a message by name on each script that has it, whether it is public or not.
	void Send (string message, params object[] args) {
		foreach (var script in scripts) {
			// Scripts without the method are skipped; the arguments must match the method's
			// parameters, or Invoke throws.
			script.GetType ().GetMethod (message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke (script, args);
		}
	}
}
