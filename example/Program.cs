using System;
using UnityEngine;

// Does the engine's part: builds one scene as the game's first scene and a level would set it up,
// then calls the scripts as the engine's loop would.
public class scrExample
{
	
	public GameObject objCamera, objController, objWorld, objLamp, objFixedLamp, objPlane, objFirefly;
	public scrLevelController lnkLevelController;
	public scrMovingLight lnkLamp, lnkFixedLamp;
	/// <summary>
	/// BuildLamp hands this one array by reference to both lamps, so a test can compare a lamp's
	/// texture with an entry by identity.
	/// </summary>
	public Texture2D[] texStatus = { new Texture2D(), new Texture2D(), new Texture2D() };
	
	public scrExample(int intWidth, int intHeight)
	{
		Screen.width = intWidth;
		Screen.height = intHeight;
		// Camera.main finds the camera by this tag. At z = -10, its rays, which run along +z,
		// start in front of every object placed at z = 0.
		objCamera = new GameObject { tag = "MainCamera" };
		objCamera.transform.position = new Vector3(0.0f, 0.0f, -10.0f);
		objCamera.AddComponent<Camera>();
		objCamera.AddComponent<scrGUI_LanguageManager>().intCurrentLanguage = 1;
		
		objController = new GameObject { tag = "tagController" };
		objController.AddComponent<AudioSource>();
		lnkLevelController = objController.AddComponent<scrLevelController>();
		lnkLevelController.intAllLevels = 3;
		lnkLevelController.intCurrentWorld = 2;
		lnkLevelController.adcMenuMusic = new AudioClip();
		lnkLevelController.adcGameMusic = new AudioClip();
		
		objWorld = new GameObject();
		objWorld.AddComponent<scrWorldController>();
		
		objLamp = BuildLamp(new Vector3(-3.0f, 0.0f, 0.0f), out lnkLamp);
		lnkLamp.fltMoveXRadius = 2.0f;
		lnkLamp.fltMoveYDirection = 1.0f;
		lnkLamp.fltSpeed = 0.05f;
		objFixedLamp = BuildLamp(new Vector3(2.0f, -2.0f, 0.0f), out lnkFixedLamp);
		lnkFixedLamp.bolControllable = false;
		lnkFixedLamp.bolCircularMove = true;
		lnkFixedLamp.fltMoveXRadius = 1.0f;
		lnkFixedLamp.fltMoveYDirection = -1.0f;
		lnkFixedLamp.fltSpeed = 0.1f;
		
		objPlane = new GameObject();
		objPlane.AddComponent<Rigidbody>();
		objPlane.AddComponent<scrGlassPlane>().fltRotatingSpeed = 3.0f;
		objFirefly = new GameObject { tag = "tagFirefly" };
		objFirefly.transform.position = new Vector3(1.0f, 0.0f, 0.0f);
		objFirefly.AddComponent<Rigidbody>();
	}
	
	private GameObject BuildLamp(Vector3 vecPosition, out scrMovingLight lnkLight)
	{
		GameObject objLamp = new GameObject();
		objLamp.transform.position = vecPosition;
		objLamp.AddComponent<Renderer>();
		objLamp.AddComponent<AudioSource>();
		objLamp.AddComponent<Collider>();
		lnkLight = objLamp.AddComponent<scrMovingLight>();
		lnkLight.objLight = new GameObject();
		lnkLight.objLight.AddComponent<Renderer>();
		lnkLight.texStatus = texStatus;
		lnkLight.mtrControllableLight = new Material();
		return objLamp;
	}
	
	/// <summary>
	/// Run messages objects in this order, so the controller's Awake comes before the lamps'.
	/// Objects made later, such as a test's blocker, get no messages.
	/// </summary>
	public GameObject[] Objects()
	{
		return new[] { objCamera, objController, objWorld, objLamp, lnkLamp.objLight, objFixedLamp, lnkFixedLamp.objLight, objPlane, objFirefly };
	}
	
	// Sends one message to every object of the scene, as the engine calls each script.
	public void Run(string strMessage)
	{
		foreach (GameObject objScene in Objects()) {
			objScene.SendMessage(strMessage);
		}
	}
	
	// One frame: Update on each object, then one fixed step.
	public void Frame()
	{
		Run("Update");
		Run("FixedUpdate");
	}
	
	// The screen point of an object, as the camera sees it.
	public Vector3 ScreenPoint(GameObject objTarget)
	{
		// At height 768 this gives 76.8 pixels per unit, matching the camera's 5 units to the top
		// edge. The lamp at (-3, 0) lands at (683 - 230.4, 384) = (452.6, 384). Depth is dropped.
		float fltPixelsPerUnit = Screen.height / 2.0f / 5.0f;
		Vector3 vecOffset = objTarget.transform.position - objCamera.transform.position;
		return new Vector3(Screen.width / 2.0f + vecOffset.x * fltPixelsPerUnit, Screen.height / 2.0f + vecOffset.y * fltPixelsPerUnit, 0.0f);
	}
	
	// A left click on an object for one frame.
	public void Click(GameObject objTarget)
	{
		Input.mousePosition = ScreenPoint(objTarget);
		// The button is held for a single Update pass and cleared after it, so the next frame sees
		// no click. FixedUpdate is not run.
		Input.mouseButtonsDown[0] = true;
		Run("Update");
		Input.mouseButtonsDown[0] = false;
	}
	
	public static void Main(string[] args)
	{
		// Exactly two arguments set width and height. Any other count falls back to 1366 by 768,
		// and a non-number makes int.Parse throw.
		new scrExample(args.Length == 2 ? int.Parse(args[0]) : 1366, args.Length == 2 ? int.Parse(args[1]) : 768).Play();
	}
	
	private void Play()
	{
		Run("Awake");
		Run("Start");
		for (int intFrame = 0; intFrame < 20; intFrame++) {
			Frame();
		}
		Console.WriteLine($"Start-up: frame rate {Application.targetFrameRate}, quality {lnkLevelController.intCurrentQuality}, language {lnkLevelController.intCurrentLanguage}, sound {lnkLevelController.bolSettingsSound}, vibration {lnkLevelController.bolSettingsVibration}, levels {string.Join(" ", lnkLevelController.intLevels)}");
		Console.WriteLine($"Resolution: row {lnkLevelController.intCurrentResolution} of {lnkLevelController.intMaxResolutionIndex}, applied {Screen.width}x{Screen.height}");
		Console.WriteLine($"Menu: level loaded {Application.loadedLevelName}");
		Console.WriteLine("Music: " + (!lnkLevelController.audio.isPlaying ? "nothing" : lnkLevelController.audio.clip == lnkLevelController.adcMenuMusic ? "menu clip" : "game clip") + " playing");
		Console.WriteLine($"Lamp movement: straight lamp at {objLamp.transform.position}, circular lamp at {objFixedLamp.transform.position}");
		// The clicks land where the lamps stand after the 20 frames, since ScreenPoint reads their
		// current positions.
		Click(objLamp);
		Click(objFixedLamp);
		Console.WriteLine($"Lamp switch: controllable lamp intensity {lnkLamp.fltLightIntensity}, light scale {lnkLamp.objLight.transform.localScale}, sound {lnkLamp.audio.isPlaying}; other lamp intensity {lnkFixedLamp.fltLightIntensity}, light scale {lnkFixedLamp.objLight.transform.localScale}");
		objPlane.SendMessage("OnCollisionStay", new Collision { gameObject = objFirefly });
		Console.WriteLine($"Glass plane: angular velocity {objPlane.rigidbody.angularVelocity}, firefly velocity {objFirefly.rigidbody.velocity}");
		Console.WriteLine($"World: position {objWorld.transform.position}");
	}
}
