using System;
using UnityEngine;

// Does the engine's part: builds one scene as the game's first scene and a level would set it up,
// then calls the scripts as the engine's loop would.
public class scrExample
{
	
	public GameObject objCamera, objController, objWorld, objLamp, objFixedLamp, objPlane, objFirefly;
	public scrLevelController lnkLevelController;
	public scrMovingLight lnkLamp, lnkFixedLamp;
	public Texture2D[] texStatus = { new Texture2D(), new Texture2D(), new Texture2D() };
	
	public static scrExample BuildScene(int intWidth, int intHeight)
	{
		Screen.width = intWidth;
		Screen.height = intHeight;
		scrExample lnkScene = new scrExample();
		lnkScene.objCamera = new GameObject { tag = "MainCamera" };
		lnkScene.objCamera.transform.position = new Vector3(0.0f, 0.0f, -10.0f);
		lnkScene.objCamera.AddComponent<Camera>();
		lnkScene.objCamera.AddComponent<scrGUI_LanguageManager>().intCurrentLanguage = 1;
		
		lnkScene.objController = new GameObject { tag = "tagController" };
		lnkScene.objController.AddComponent<AudioSource>();
		lnkScene.lnkLevelController = lnkScene.objController.AddComponent<scrLevelController>();
		lnkScene.lnkLevelController.intAllLevels = 3;
		lnkScene.lnkLevelController.intCurrentWorld = 2;
		lnkScene.lnkLevelController.adcMenuMusic = new AudioClip();
		lnkScene.lnkLevelController.adcGameMusic = new AudioClip();
		
		lnkScene.objWorld = new GameObject();
		lnkScene.objWorld.AddComponent<scrWorldController>();
		
		lnkScene.objLamp = lnkScene.BuildLamp(new Vector3(-3.0f, 0.0f, 0.0f), out lnkScene.lnkLamp);
		lnkScene.lnkLamp.fltMoveXRadius = 2.0f;
		lnkScene.lnkLamp.fltMoveYDirection = 1.0f;
		lnkScene.lnkLamp.fltSpeed = 0.05f;
		lnkScene.objFixedLamp = lnkScene.BuildLamp(new Vector3(2.0f, -2.0f, 0.0f), out lnkScene.lnkFixedLamp);
		lnkScene.lnkFixedLamp.bolControllable = false;
		lnkScene.lnkFixedLamp.bolCircularMove = true;
		lnkScene.lnkFixedLamp.fltMoveXRadius = 1.0f;
		lnkScene.lnkFixedLamp.fltMoveYDirection = -1.0f;
		lnkScene.lnkFixedLamp.fltSpeed = 0.1f;
		
		lnkScene.objPlane = new GameObject();
		lnkScene.objPlane.AddComponent<Rigidbody>();
		lnkScene.objPlane.AddComponent<scrGlassPlane>().fltRotatingSpeed = 3.0f;
		lnkScene.objFirefly = new GameObject { tag = "tagFirefly" };
		lnkScene.objFirefly.AddComponent<Rigidbody>();
		return lnkScene;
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
	
	public GameObject[] Objects()
	{
		return new[] { objCamera, objController, objWorld, objLamp, objFixedLamp, objPlane, objFirefly };
	}
	
	// Awake on each object, then Start on each.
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
	
	// A left click at the screen point of an object, as the camera sees it.
	public void Click(GameObject objTarget)
	{
		float fltPixelsPerUnit = Screen.height / 2.0f / 5.0f;
		Vector3 vecOffset = objTarget.transform.position - objCamera.transform.position;
		Input.mousePosition = new Vector3(Screen.width / 2.0f + vecOffset.x * fltPixelsPerUnit, Screen.height / 2.0f + vecOffset.y * fltPixelsPerUnit, 0.0f);
		Input.mouseButtonsDown[0] = true;
		Run("Update");
		Input.mouseButtonsDown[0] = false;
	}
	
	public static void Main(string[] args)
	{
		scrExample lnkScene = BuildScene(args.Length == 2 ? int.Parse(args[0]) : 1366, args.Length == 2 ? int.Parse(args[1]) : 768);
		scrLevelController lnkController = lnkScene.lnkLevelController;
		lnkScene.Run("Awake");
		lnkScene.Run("Start");
		for (int intFrame = 0; intFrame < 20; intFrame++) {
			lnkScene.Frame();
		}
		Console.WriteLine("Start-up: frame rate " + Application.targetFrameRate + ", quality " + lnkController.intCurrentQuality + ", language " + lnkController.intCurrentLanguage + ", sound " + lnkController.bolSettingsSound + ", vibration " + lnkController.bolSettingsVibration + ", levels " + string.Join(" ", lnkController.intLevels));
		Console.WriteLine("Resolution: row " + lnkController.intCurrentResolution + " of " + lnkController.intMaxResolutionIndex + ", applied " + Screen.width + "x" + Screen.height);
		Console.WriteLine("Menu: level loaded " + Application.loadedLevelName);
		Console.WriteLine("Music: " + (lnkController.audio.isPlaying ? (lnkController.audio.clip == lnkController.adcMenuMusic ? "menu" : "game") + " clip playing" : "nothing playing"));
		Console.WriteLine("Lamp movement: straight lamp at " + lnkScene.objLamp.transform.position + ", circular lamp at " + lnkScene.objFixedLamp.transform.position);
		lnkScene.Click(lnkScene.objLamp);
		lnkScene.Click(lnkScene.objFixedLamp);
		Console.WriteLine("Lamp switch: controllable lamp intensity " + lnkScene.lnkLamp.fltLightIntensity + ", light scale " + lnkScene.lnkLamp.objLight.transform.localScale + ", sound " + lnkScene.objLamp.GetComponent<AudioSource>().isPlaying + "; other lamp intensity " + lnkScene.lnkFixedLamp.fltLightIntensity + ", light scale " + lnkScene.lnkFixedLamp.objLight.transform.localScale);
		Collision colFirefly = new Collision { gameObject = lnkScene.objFirefly };
		lnkScene.objPlane.SendMessage("OnCollisionStay", colFirefly);
		Console.WriteLine("Glass plane: angular velocity " + lnkScene.objPlane.rigidbody.angularVelocity + ", firefly velocity " + lnkScene.objFirefly.rigidbody.velocity);
		Console.WriteLine("World: position " + lnkScene.objWorld.transform.position);
	}
}
