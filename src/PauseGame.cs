using UnityEngine;



//
// This script is attached to the Pause button and as such needs an OnClick()
// function, along with a controlling instance that an OnClick() function can
// communicate with.
//
// It broadcasts OnPauseGame() and OnResumeGame() to every MonoBehaviour in a scene.
//
public class PauseGame : MonoBehaviour
{
	public const string ON_PAUSE_GAME = "OnPauseGame";
	public const string ON_RESUME_GAME = "OnResumeGame";

	public const string BUTTON_NAME = "Pause";

	//
	// True if Time.timeScale = 0, false if Time.timeScale = 1. Start with game
	// paused. May be altered if a PauseGame object is not instantiated at start.
	//
	private bool _paused = true;

	//
	// We need a private constructor because if Singleton's have a public
	// constructor then somebody might make another instance of it. We don't
	// want this, so the constructor is private.
	//
	// However, there's one really important feature of MonoBehaviors' constructors:
	//
	// THE MONOBEHAVIOR'S CONSTRUCTOR IS CALLED THE FIRST TIME YOUR PROGRAM TRIES TO
	// ACCESS THE SINGLETON (well, not directly, but you know what I mean!)
	//
	// It will happen AFTER the Awake() call if the instance has already been created,
	// but it WILL happen before the PauseGame object is actually created. So, don't
	// search for it, look for it in Awake() (so before the Start() function).
	//
	private PauseGame() {
		_paused = false;
	}

	//
	// s_Instance is used to cache the instance found in the scene so we don't have
	// to look it up every time.
	//
	private static PauseGame s_instance = null;

	//
	// This defines a static instance property that attempts to find the manager object
	// in the scene and returns it to the caller.
	//
	public static PauseGame instance {
		get {
			if ( s_instance == null) {	// look this up in Awake() instead!
				// This is where the magic happens.
				//  FindObjectOfType(...) returns the first PauseGame object in the scene.
				FindInstance();
			}
			return s_instance;
		}
	}

	//
	// This is a convenience function so we don't have to do a different check on
	// singleton's vs singleton-able items.
	//
	public static bool paused {
		get {
			return instance._paused;
		}
	}

	//
	// Direct, static access to the core functions.
	//
	public static void Pause() {
		// Uses s_instance directly, so Awake must have run first; before that it is null.
		s_instance.PauseFunc();
	}

	public static void Resume( ) {
		s_instance.ResumeFunc();
	}

	//
	// FindInstance is called one time only, either from the static property above the
	// first time it is used, or from Awake().
	//
	private static void FindInstance() {

		// Throws when no active PauseGame is found, so reading instance or paused in such a scene
		// fails at once.
		s_instance = FindObjectOfType(typeof(PauseGame))  as PauseGame;

		if ( s_instance == null) {
			s_instance = null;  // needed? (can't hurt!)
			throw new UnityException("You need to add an active PauseGame script on a GameOjbect in your scene.");
		}
	}

	//
	// Awake() is automatically called when the GameObject is created (ie, at the
	// scene's start), or when the component is added/re-enabled.
	//
	// IMPORTANT NOTE! You need to have any script call methods in this singleton in
	// no earlier than their Start() (well, any Awake() really, but you can usually not
	// worry about Awake() usage order unless you have a specific need).
	//
	void Awake() {
		FindInstance();
	}

	//
	// Internal core functions. You never use them directly, except from the Button
	// object OnClick() event itself.
	//
	void PauseFunc() {
		_paused = true;
		// timeScale 0 freezes Time.time and physics, but Update still runs, so frame-counting
		// timers keep counting.
		Time.timeScale = 0;

		// use SendMessage so that we don't have to instantiate our own manager.
		Object[] objs = FindObjectsOfType(typeof(GameObject));
		foreach (GameObject go in objs) {
			go.SendMessage(ON_PAUSE_GAME, SendMessageOptions.DontRequireReceiver);
		}
	}

	void ResumeFunc() {
		_paused = false;
		Time.timeScale = 1;

		// use SendMessage so that we don't have to instantiate our own manager.
		Object[] objs = FindObjectsOfType(typeof(GameObject));
		foreach (GameObject go in objs) {
			go.SendMessage(ON_RESUME_GAME, SendMessageOptions.DontRequireReceiver);
		}
	}

	//
	// This is the OnClick() API, which can call the core functions above via the
	// instance. It is basically a proxy.
	//
	public void OnActivate() {
		// Each click toggles between pause and resume.
		if (!_paused) {
			Pause();
		}
		else {
			Resume();	// there are many ways to code this test.
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
