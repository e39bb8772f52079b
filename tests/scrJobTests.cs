/*
 * Runs the game's scripts in the scene that scrExample builds, with xUnit creating one fresh
 * instance at 1366 by 768 per test. Each test sets stored prefs, device type or input, sends only
 * the messages it needs and asserts on the resulting state. Dispose then clears that scene and the
 * static state the tests change.
 */
using System;
using UnityEngine;
using Xunit;

// The stand-in's state is static, so the tests run one at a time and each clears what it set.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class scrJobTests : scrExample, IDisposable
{
	
	public scrJobTests() : base(1366, 768) { }
	
	/// <summary>
	/// Without this loop, old lamps and cameras would stay in the live list, where the next test's
	/// tag lookups and raycasts would still find them. The mouse button needs no reset, because
	/// Click clears it.
	/// </summary>
	public void Dispose()
	{
		foreach (GameObject objScene in Objects()) {
			UnityEngine.Object.Destroy(objScene);
		}
		PlayerPrefs.DeleteAll();
		SystemInfo.deviceType = DeviceType.Desktop;
		Screen.fullScreen = false;
		Input.touches = new Touch[0];
		Application.loadedLevelName = null;
		Application.targetFrameRate = 0;
	}
	
	[Fact]
	public void StartUpSettings()
	{
		// A value stored under key "1" before Awake is expected to reach the middle of the three
		// level entries, and Awake is expected to store key "2".
		PlayerPrefs.SetInt("1", 1);
		Run("Awake");
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(1, lnkLevelController.intCurrentLanguage);
		Assert.True(lnkLevelController.bolSettingsSound);
		// With nothing stored, sound is expected to default to on and be saved, while vibration on
		// a desktop stays off and unsaved.
		Assert.Equal(1, PlayerPrefs.GetInt("SoundSettings"));
		Assert.False(lnkLevelController.bolSettingsVibration);
		Assert.False(PlayerPrefs.HasKey("VibrationSettings"));
		Assert.Equal(new[] { 0, 1, 0 }, lnkLevelController.intLevels);
		Assert.True(PlayerPrefs.HasKey("2"));
	}
	
	[Fact]
	public void StoredSoundAndHandheldVibration()
	{
		PlayerPrefs.SetInt("SoundSettings", 0);
		SystemInfo.deviceType = DeviceType.Handheld;
		Run("Awake");
		Assert.False(lnkLevelController.bolSettingsSound);
		Assert.True(lnkLevelController.bolSettingsVibration);
		Assert.Equal(1, PlayerPrefs.GetInt("VibrationSettings"));
		// A stored 5 is expected to read as on and a stored 0 as off, so stored values win over
		// the handheld default.
		PlayerPrefs.SetInt("SoundSettings", 5);
		PlayerPrefs.SetInt("VibrationSettings", 0);
		Run("Awake");
		Assert.True(lnkLevelController.bolSettingsSound);
		Assert.False(lnkLevelController.bolSettingsVibration);
	}
	
	[Fact]
	public void ScreenResolution()
	{
		Screen.fullScreen = true;
		Run("Awake");
		// 1366 by 768 is expected at row 6 of a table whose highest index is 10, with full screen
		// kept.
		Assert.Equal(6, lnkLevelController.intCurrentResolution);
		Assert.Equal(10, lnkLevelController.intMaxResolutionIndex);
		Assert.Equal((1366, 768, true), (Screen.width, Screen.height, Screen.fullScreen));
	}
	
	[Fact]
	public void UnlistedScreenGoesToRow10()
	{
		// A size missing from the table is expected to be appended as row 10, which raises the
		// highest index to 11.
		Screen.width = 800;
		Screen.height = 600;
		Run("Awake");
		Assert.Equal(10, lnkLevelController.intCurrentResolution);
		Assert.Equal(11, lnkLevelController.intMaxResolutionIndex);
		Assert.Equal((800, 600), (lnkLevelController.intResolution[10, 0], lnkLevelController.intResolution[10, 1]));
		Assert.Equal((800, 600), (Screen.width, Screen.height));
	}
	
	[Fact]
	public void StartLoadsMenu()
	{
		Run("Awake");
		Run("Start");
		Assert.Equal("scnMenu", Application.loadedLevelName);
	}
	
	[Fact]
	public void MusicFollowsGameAndSound()
	{
		Run("Awake");
		Frame();
		Assert.Same(lnkLevelController.adcMenuMusic, lnkLevelController.audio.clip);
		Assert.True(lnkLevelController.audio.isPlaying);
		lnkLevelController.audio.Stop();
		lnkLevelController.bolInGame = true;
		Frame();
		Assert.Same(lnkLevelController.adcGameMusic, lnkLevelController.audio.clip);
		Assert.True(lnkLevelController.audio.isPlaying);
		lnkLevelController.bolSettingsSound = false;
		Frame();
		Assert.False(lnkLevelController.audio.isPlaying);
	}
	
	[Fact]
	public void LampsMove()
	{
		lnkLamp.fltSpeed = 0.5f;
		Run("Awake");
		for (int intFrame = 0; intFrame < 6; intFrame++) {
			Frame();
		}
		// Turns at once at the start, then reaches the end (-1, 1) in five steps of 0.5.
		Assert.Equal(new Vector3(-1.0f, 1.0f, 0.0f), objLamp.transform.position);
		// Round the centre (3, -2), 0.1 radians a step, last placed at parameter 0.5.
		Assert.Equal(3.0 - Math.Cos(0.5), objFixedLamp.transform.position.x, 4);
		Assert.Equal(-2.0 - Math.Sin(0.5), objFixedLamp.transform.position.y, 4);
		Frame();
		// At the end point the lamp is expected to turn back, so one more frame takes x below -1.
		Assert.True(objLamp.transform.position.x < -1.0f);
	}
	
	[Fact]
	public void NegativeSpeedAndCircleDirection()
	{
		lnkLamp.bolCircularMove = true;
		lnkLamp.fltSpeed = -0.5f;
		// Two frames reach angle 0.5 on radius 2 round (-1, 0). So the speed of -0.5 is expected
		// to count by its size, and the Y value 7 only by its sign.
		lnkLamp.fltMoveYDirection = 7.0f;
		Run("Awake");
		Frame();
		Frame();
		// A positive Y turns up round (-1, 0), 0.5 radians a step; the other lamp's negative Y turns down.
		Assert.Equal(-1.0 - 2.0 * Math.Cos(0.5), objLamp.transform.position.x, 4);
		Assert.Equal(2.0 * Math.Sin(0.5), objLamp.transform.position.y, 4);
		Assert.True(objFixedLamp.transform.position.y < -2.0f);
	}
	
	[Fact]
	public void ClickSwitchesLamp()
	{
		Run("Awake");
		Assert.Same(texStatus[0], lnkLamp.renderer.material.mainTexture);
		Assert.Same(lnkLamp.mtrControllableLight, lnkLamp.objLight.renderer.material);
		Click(objLamp);
		Assert.Equal(1.0f, lnkLamp.fltLightIntensity);
		// Switching on is expected to scale the light to 2.25 in x and z only, show the on texture
		// and play the lamp's sound. The second click restores intensity, scale and texture.
		Assert.Equal(new Vector3(2.25f, 1.0f, 2.25f), lnkLamp.objLight.transform.localScale);
		Assert.Same(texStatus[1], lnkLamp.renderer.material.mainTexture);
		Assert.True(lnkLamp.audio.isPlaying);
		Click(objLamp);
		Assert.Equal(0.0f, lnkLamp.fltLightIntensity);
		Assert.Equal(new Vector3(1.0f, 1.0f, 1.0f), lnkLamp.objLight.transform.localScale);
		Assert.Same(texStatus[0], lnkLamp.renderer.material.mainTexture);
	}
	
	[Fact]
	public void TouchesOnHandheld()
	{
		SystemInfo.deviceType = DeviceType.Handheld;
		Run("Awake");
		Vector3 vecPoint = ScreenPoint(objLamp);
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(vecPoint.x, vecPoint.y) } };
		Run("Update");
		Assert.Equal(1.0f, lnkLamp.fltLightIntensity);
		// A click does nothing on a handheld.
		Input.touches = new Touch[0];
		Click(objLamp);
		Assert.Equal(1.0f, lnkLamp.fltLightIntensity);
	}
	
	[Fact]
	public void FixedLampAndMissedClicks()
	{
		Run("Awake");
		// The centre of the screen holds nothing; then a collider in front of the lamp takes the click.
		Click(objCamera);
		GameObject objBlock = new GameObject();
		objBlock.AddComponent<Collider>();
		// Starting from z = -10, the ray enters the block at 8.5 units and the lamp at 9.5. The
		// nearer block is hit, so the lamp stays off.
		objBlock.transform.position = objLamp.transform.position - new Vector3(0.0f, 0.0f, 1.0f);
		Click(objLamp);
		// Destroyed here because Dispose clears only the listed objects.
		UnityEngine.Object.Destroy(objBlock);
		Assert.Equal(0.0f, lnkLamp.fltLightIntensity);
		Click(objFixedLamp);
		Assert.Equal(1.0f, lnkFixedLamp.fltLightIntensity);
		Assert.Equal(new Vector3(2.25f, 1.0f, 2.25f), lnkFixedLamp.objLight.transform.localScale);
		// A lamp that is not controllable is expected to use the third texture and stay silent
		// when switched on.
		Assert.Same(texStatus[2], lnkFixedLamp.renderer.material.mainTexture);
		Assert.False(lnkFixedLamp.audio.isPlaying);
	}
	
	[Fact]
	public void GlassPlaneSpinsAndPushesFireflies()
	{
		Run("Awake");
		Run("FixedUpdate");
		Assert.Equal(new Vector3(0.0f, 0.0f, -6.0f), objPlane.rigidbody.angularVelocity);
		objPlane.SendMessage("OnCollisionStay", new Collision { gameObject = objFirefly });
		// Turning clockwise, the plane pushes a firefly on its right down, along the play plane.
		Assert.Equal(new Vector3(0.0f, -15.0f, 0.0f), objFirefly.rigidbody.velocity);
	}
	
	[Fact]
	public void StillPlaneAndOtherBodies()
	{
		scrGlassPlane lnkPlane = objPlane.GetComponent<scrGlassPlane>();
		lnkPlane.fltRotatingSpeed = 0.0f;
		Run("Awake");
		Assert.True(objPlane.rigidbody.freezeRotation);
		// Even turning, a still plane pushes no firefly, and a spinning one no other body.
		objPlane.rigidbody.angularVelocity = new Vector3(0.0f, 0.0f, -6.0f);
		// The spin was set by hand, so this check rests on fltRotatingSpeed alone, not on whether
		// the plane turns.
		objPlane.SendMessage("OnCollisionStay", new Collision { gameObject = objFirefly });
		lnkPlane.fltRotatingSpeed = 3.0f;
		objFirefly.tag = "Untagged";
		objPlane.SendMessage("OnCollisionStay", new Collision { gameObject = objFirefly });
		Assert.Equal(new Vector3(), objFirefly.rigidbody.velocity);
	}
	
	[Fact]
	public void WorldIsPlacedByItsIndex()
	{
		Run("Awake");
		Run("Start");
		// After Start, world index 2 is expected to place the world at y = 80.
		Assert.Equal(new Vector3(0.0f, 80.0f, 0.0f), objWorld.transform.position);
	}
}
