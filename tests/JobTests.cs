// One test a job, played through the example's scenes and commands as a player types them.
using System;
using System.IO;
using System.Linq;
using System.Numerics;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share static state (the engine's object lists, Console's output, Application.platform
/// and LevelManager.gameEnded), which is why the assembly turns off parallel runs.
/// </summary>
public class JobTests
{
	// Each test is a new start of the game, as a new process would be
	public JobTests()
	{
		// gameEnded is static, so it outlives the previous test's scenes; Host.Start then puts the
		// platform back to the enum's first value, LinuxPlayer, and loads main_menu without
		// running a frame.
		LevelManager.gameEnded = false;
		// Discards the output of the main_menu load, which is printed before any Run.
		Console.SetOut(TextWriter.Null);
		Host.Start();
	}

	static string[] Run(string commands)
	{
		// Host.Run catches each command's exception and prints it as "error: ...", so the
		// assertion below is what makes a failing command fail the test.
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Host.Run(new StringReader(commands));
		string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.DoesNotContain(lines, l => l.StartsWith("error: "));
		return lines;
	}

	/// <summary>
	/// Finds inactive objects too; a missing name makes the look-up null and the call throw.
	/// </summary>
	static T Get<T>(string name) where T : Component => (T)GameObject.Find(name, true).GetComponent(typeof(T));

	static bool Active(string name) => GameObject.Find(name, true).activeInHierarchy;

	[Fact]
	public void StagesMoveOneAPressAndStayAtTheEnds()
	{
		// Three stages give indices 0 to 2: the third click stays at 2, and after three Prev
		// clicks reach 0, a touch held five frames moves one stage only.
		Run("click NextStage\nclick NextStage\nclick NextStage");
		Assert.Equal(2, Get<GameManager>("GameManager").currentStage);
		Assert.True(Active("Stage3") && !Active("Stage2"));
		Run("click PrevStage\nclick PrevStage\nclick PrevStage\nplatform Android\ntouch NextStage 5");
		Assert.Equal(1, Get<GameManager>("GameManager").currentStage);
		Assert.True(Active("Stage2") && !Active("Stage1"));
	}

	[Fact]
	public void ChangeTruckLoadsTruckSelection() => Assert.Equal("LoadLevel select_truck", Run("click ChangeTruck").Last());

	[Fact]
	public void AdButtonOpensTheLinkOnceAPress()
	{
		// Held for five frames, the press must still open the link once.
		Assert.Single(Run("hold Advertise 5"), l => l.StartsWith("OpenURL http://"));
		Assert.Single(Run("platform Android\ntouch Advertise 5"), l => l.StartsWith("OpenURL http://"));
	}

	[Fact]
	public void DebugTextNamesThePlatform() =>
		Assert.Contains("GUIText.text = IPhonePlayer es Android", Run("platform Android\nframes 1\nshow DebugText"));

	[Fact]
	public void ArrowTurns50DegreesASecondAboutZ()
	{
		Run("load level_1");
		// The load already ran one frame; 50 more at 0.02 s make one second, so 50 degrees about
		// Z. The absolute dot product allows for q and -q being one rotation.
		Quaternion expected = Get<UnityEngine.Transform>("Arrow").rotation * Quaternion.CreateFromAxisAngle(System.Numerics.Vector3.UnitZ, 50 * Mathf.Deg2Rad);
		Run("frames 50");
		Assert.True(Math.Abs(Quaternion.Dot(expected, Get<UnityEngine.Transform>("Arrow").rotation)) > 0.99999f);
	}

	[Fact]
	public void BarrierGoesUpAndDownUntilTheGameEnds()
	{
		// Each load restarts the barrier's timing; after the load's own frame, 252 and 502 more
		// frames reach 5.06 and 10.06 seconds.
		Run("load level_1\nframes 1");
		Assert.Equal("BarrierUp", GameObject.Find("Barrier/Tube").animation.clip);
		Run("load level_1\nframes 252");
		Assert.Equal("BarrierDown", GameObject.Find("Barrier/Tube").animation.clip);
		Run("load level_1\nframes 502");
		Assert.Equal("BarrierUp", GameObject.Find("Barrier/Tube").animation.clip);
		Run("load level_1\nframes 10\ncollide Truck Wall\nframes 300");
		Assert.Null(GameObject.Find("Barrier/Tube").animation.clip);
	}

	[Fact]
	public void PedalsAndLeverDriveTheMiddleWheels()
	{
		// Pressing the accelerator at rest is expected to give 230 / 8, 8 being GearRatio[0] from
		// Scenes; at speed 7, none. The lever held two frames toggles reverse once, since only the
		// first held frame is a button-down. The brake gives 1000 while pressed and 50 two frames
		// after release.
		Run("load level_1\nhold Acelerador 2");
		Assert.Equal(230f / 8, Get<WheelCollider>("Truck/MiddleLeftWheel").motorTorque);
		Assert.Equal(0, Get<WheelCollider>("Truck/MiddleRightWheel").brakeTorque);
		Run("load level_1\nspeed 7\nhold Acelerador 2");
		Assert.Equal(0, Get<WheelCollider>("Truck/MiddleLeftWheel").motorTorque);
		Run("load level_1\nhold Palanca 2\nhold Acelerador 2");
		Assert.Equal(-230f / 8, Get<WheelCollider>("Truck/MiddleRightWheel").motorTorque);
		Assert.True(Get<AudioSource>("SoundBack").isPlaying);
		Run("load level_1\nhold Freno 2");
		Assert.Equal(1000, Get<WheelCollider>("Truck/MiddleLeftWheel").brakeTorque);
		Run("frames 2");
		Assert.Equal(50, Get<WheelCollider>("Truck/MiddleLeftWheel").brakeTorque);
	}

	[Fact]
	public void SteeringWheelTurnsTheFrontWheelsToTheSidePressedWithinItsLimit()
	{
		// RotableGui turns a point 40 pixels right of centre into Atan2(-40, 0) = -90 degrees, and
		// one 1 left and 40 below into about 178.6, clamped to 100; the expected 18 and -20 are
		// these divided by -5.
		Run("load level_1\nhold Volante 2 40 0");
		Assert.Equal(18, Get<WheelCollider>("Truck/FrontLeftWheel").steerAngle, 3);
		Run("load level_1\nhold Volante 2 -1 -40");
		Assert.Equal(-20, Get<WheelCollider>("Truck/FrontLeftWheel").steerAngle, 3);
		Run("frames 2");
		Assert.Equal(0, Get<WheelCollider>("Truck/FrontLeftWheel").steerAngle);
	}

	[Fact]
	public void WheelRpmShiftsGearsAndPitchAndTheAirStopSoundsOnceAStop()
	{
		// At rpm 500 the second frame shows gear 1 and pitch 1 + 2000/3000, the first frame pitch
		// 2. Two stops from moving must sound AirStop twice, with the slowing to 0.1 between them
		// adding none.
		Run("load level_1\nrpm 500\nframes 2");
		Assert.Equal(1, Get<CamionManejo>("Truck").CurrentGear);
		Assert.Equal(1 + 2000f / 3000, Get<AudioSource>("Truck").pitch, 4);
		Run("load level_1\nrpm 500\nframes 1");
		Assert.Equal(2, Get<AudioSource>("Truck").pitch);
		Assert.Equal(2, Run("load level_1\nspeed 1\nframes 1\nspeed 0\nframes 3\nspeed 1\nframes 1\nspeed 0.1\nframes 1\nspeed 0\nframes 3").Count(l => l == "PlayOneShot AirStop"));
	}

	[Fact]
	public void HitchIconShowsWhileTheHitchesTouch()
	{
		// A trigger between the two hitches enables the icon with the Enganchar texture; exit
		// disables it and clears permitirEnganchar.
		Run("load level_1\ntrigger Truck/EngancheCamion Trailer/EngancheAcoplado");
		GUITexture icon = Get<GUITexture>("GUIElements/GameControls/Acoplado/BotonEnganche");
		Assert.True(icon.enabled);
		Assert.Equal("Enganchar", icon.texture.name);
		Run("load level_1\ntrigger Truck/EngancheCamion Trailer/EngancheAcoplado\nexit Truck/EngancheCamion Trailer/EngancheAcoplado");
		Assert.False(Get<GUITexture>("GUIElements/GameControls/Acoplado/BotonEnganche").enabled);
		Assert.False(Get<EngancheCamion>("Truck/EngancheCamion").permitirEnganchar);
	}

	[Fact]
	public void CoupleButtonCouplesOnlyAtTheTrailerAndUncouples()
	{
		// Coupling needs the hitches touching first; a second click uncouples and brings back the
		// near camera and the tutorial objects.
		Run("load level_1\nclick BotonEnganche");
		Assert.False(Get<CamionManejo>("Truck").AttachedTrailer);
		Assert.Null(Get<ConfigurableJoint>("Trailer").connectedBody);
		Run("load level_1\ntrigger Truck/EngancheCamion Trailer/EngancheAcoplado\nclick BotonEnganche");
		Assert.True(Get<CamionManejo>("Truck").AttachedTrailer);
		Assert.Same(Get<Rigidbody>("Truck/EngancheCamion"), Get<ConfigurableJoint>("Trailer").connectedBody);
		Assert.False(Get<SmoothFollow>("Main Camera").closeCamera);
		Assert.False(Active("Trailer/TutorialObjects"));
		Assert.Equal("Desenganchar", Get<GUITexture>("BotonEnganche").texture.name);
		Run("load level_1\ntrigger Truck/EngancheCamion Trailer/EngancheAcoplado\nclick BotonEnganche\nclick BotonEnganche");
		Assert.False(Get<CamionManejo>("Truck").AttachedTrailer);
		Assert.Null(Get<ConfigurableJoint>("Trailer").connectedBody);
		Assert.True(Get<SmoothFollow>("Main Camera").closeCamera);
		Assert.True(Active("Trailer/TutorialObjects"));
	}

	[Fact]
	public void LightButtonSwitchesTheLightAndItsTexture()
	{
		Run("load level_1\nclick BotonLuz");
		Assert.True(Active("Luz"));
		Assert.Equal("BotonLuzOn", Get<GUITexture>("BotonLuz").texture.name);
		Run("load level_1\nplatform Android\ntouch BotonLuz\ntouch BotonLuz");
		Assert.False(Active("Luz"));
		Assert.Equal("BotonLuzOff", Get<GUITexture>("BotonLuz").texture.name);
	}

	[Fact]
	public void CameraChangeGoesNormalTopFirstNormal()
	{
		string[] cameras = { "Main Camera", "Camera Top", "Camera First", "Camera Back" };
		Run("load level_1\nframes 1");
		Assert.Equal(new[] { true, false, false, false }, cameras.Select(Active));
		Run("click CameraChange");
		Assert.Equal(new[] { false, true, false, false }, cameras.Select(Active));
		Run("click CameraChange");
		Assert.Equal(new[] { false, false, true, true }, cameras.Select(Active));
		Run("click CameraChange");
		Assert.Equal(new[] { true, false, false, false }, cameras.Select(Active));
		Assert.Equal(Cameras.normal, Get<CameraChangeButton>("CameraChange").currentCamera);
	}

	[Fact]
	public void CameraButtonsTurnTheTargetOrMoveTheTopCameraWithinItsHeights()
	{
		// Forward (0.87, 0, 0.50) is a 60-degree turn from +Z after 50 held frames, 1.2 degrees a
		// frame; 25 frames back leave 30 degrees.
		Run("load level_1\nhold CameraLeft 50");
		Assert.Equal("(0.87, 0.00, 0.50)", Get<UnityEngine.Transform>("TargetCamera").forward.ToString());
		Run("hold CameraRight 25");
		Assert.Equal("(0.50, 0.00, 0.87)", Get<UnityEngine.Transform>("TargetCamera").forward.ToString());
		// After one CameraChange the buttons move Camera Top instead: up from 40 to 50 in 10
		// frames, then held at the 80 and 15 limits.
		Run("load level_1\nclick CameraChange\nhold CameraLeft 10");
		Assert.Equal(50, Get<UnityEngine.Transform>("Camera Top").position.y, 3);
		Run("hold CameraLeft 100");
		Assert.Equal(80, Get<UnityEngine.Transform>("Camera Top").position.y);
		Run("hold CameraRight 100");
		Assert.Equal(15, Get<UnityEngine.Transform>("Camera Top").position.y);
		Assert.Equal("(0.00, 0.00, 1.00)", Get<UnityEngine.Transform>("TargetCamera").forward.ToString());
	}

	[Fact]
	public void TopCameraLooksAtTheTruckAndMainCameraFollowsNearOrFar()
	{
		Run("load level_1\nhold CameraLeft 75\nclick CameraChange");
		Assert.Equal("(0.00, -1.00, 0.00)", Get<UnityEngine.Transform>("Camera Top").forward.ToString());
		// 75 held frames turn the pivot 90 degrees to +X: the Main Camera sits at (0, 2, 0) -
		// 8·(1, 0, 0) + (0, 3, 0) = (-8, 5, 0) and looks along (8, -3, 0), normalised (0.94,
		// -0.35, 0).
		Run("load level_1\nhold CameraLeft 75");
		Assert.Equal("(-8.00, 5.00, -0.00)", Get<UnityEngine.Transform>("Main Camera").position.ToString());
		Assert.Equal("(0.94, -0.35, 0.00)", Get<UnityEngine.Transform>("Main Camera").forward.ToString());
		Run("load level_1\ntrigger Truck/EngancheCamion Trailer/EngancheAcoplado\nclick BotonEnganche");
		Assert.Equal("(0.00, 8.00, -16.00)", Get<UnityEngine.Transform>("Main Camera").position.ToString());
	}

	[Fact]
	public void StandingStillAtWinPointWinsWhereTheLevelAllows()
	{
		// level_1 needs the trailer coupled and the truck still to win; level_2 wins without a
		// trailer.
		Run("load level_1\ntrigger Truck WinPoint");
		Assert.False(LevelManager.gameEnded);
		Run("load level_1\ntrigger Truck/EngancheCamion Trailer/EngancheAcoplado\nclick BotonEnganche\nspeed 1\ntrigger Truck WinPoint");
		Assert.False(Active("Result"));
		Run("load level_1\ntrigger Truck/EngancheCamion Trailer/EngancheAcoplado\nclick BotonEnganche\ntrigger Truck WinPoint");
		Assert.True(LevelManager.gameEnded);
		Assert.Equal("Well done, you have parked!", Get<GUIText>("Result").text);
		Assert.True(Active("Menu") && Active("Repetir") && Active("Siguiente"));
		LevelManager.gameEnded = false;
		Run("load level_2\nframes 1\ntrigger Truck WinPoint");
		Assert.True(LevelManager.gameEnded && Active("Siguiente"));
	}

	[Fact]
	public void HittingTheWallCrashesAndEndsTheGame()
	{
		// Ground, trailer and hitch collisions must not crash; the wall plays Crash, ends the game
		// without Siguiente, and the brake stays at 1000 even with the accelerator held.
		Assert.DoesNotContain("PlayOneShot Crash", Run("load level_1\ncollide Truck Ground\ncollide Truck Trailer\ncollide Truck Trailer/EngancheAcoplado"));
		Assert.False(LevelManager.gameEnded);
		Assert.Contains("PlayOneShot Crash", Run("load level_1\ncollide Truck Wall\nhold Acelerador 2"));
		Assert.Equal("Oh no, you have crashed!", Get<GUIText>("Result").text);
		Assert.True(Active("Menu") && Active("Repetir") && !Active("Siguiente"));
		Assert.Equal(1000, Get<WheelCollider>("Truck/MiddleLeftWheel").brakeTorque);
	}

	[Fact]
	public void ResultButtonsLoadMenuTheSameLevelOrTheNext()
	{
		Assert.Equal("LoadLevel main_menu", Run("load level_1\nframes 1\ncollide Truck Wall\nclick Menu").Last());
		// A new load of the level must clear the gameEnded that the crash set.
		Run("load level_1\nframes 1");
		Assert.False(LevelManager.gameEnded);
		Assert.Equal("LoadLevel level_1", Run("load level_1\nframes 1\ncollide Truck Wall\nclick Repetir").Last());
		Assert.False(LevelManager.gameEnded);
		// Siguiente on level_2 goes through the loading scene to level_3, LevelManager.nextLevel
		// being 2 + 1; level_3 builds an empty scene.
		string[] lines = Run("load level_2\nframes 1\ntrigger Truck WinPoint\nplatform Android\ntouch Siguiente\nframes 1");
		Assert.Equal(new[] { "LoadLevel loading", "LoadLevel level_3" }, lines.TakeLast(2));
	}
}
