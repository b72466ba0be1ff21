// The host's part: the scenes that Unity's editor would hold, built in code, only with what the scripts
// look up or a job needs, and their inspector values.
using UnityEngine;

/// <summary>
/// Builds each scene's objects by name and hierarchy, so that GameObject.Find names and paths such
/// as "Barrier/Tube" resolve as the scripts and tests expect.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Called from Engine.LoadLevel through the sceneBuilder that Host.Start sets, after the
	/// previous scene's objects are cleared; any other name, such as "select_truck" or "level_3",
	/// builds nothing and leaves an empty scene.
	/// </summary>
	public static void Build(string scene)
	{
		if (scene == "main_menu")
			MainMenu();
		else if (scene == "loading")
			New("Loading").AddComponent<Loading>();
		else if (scene == "level_1" || scene == "level_2")
			Level(scene == "level_1");
	}

	static void MainMenu()
	{
		// GameManager.Start shows stage 0, so Stage1 is the only active stage once the first frame
		// has run.
		New("GameManager").AddComponent<GameManager>().stages = new[] { New("Stage1"), New("Stage2"), New("Stage3") };
		Gui("PrevStage", null, 0).AddComponent<ButtonStages>();
		Gui("NextStage", null, 1).AddComponent<ButtonStages>();
		Gui("ChangeTruck", null, 2).AddComponent<ChangeTruckButton>();
		Gui("Advertise", null, 3).AddComponent<AppLiftAdvertiseButton>();
		GameObject debug = New("DebugText");
		debug.AddComponent<GUIText>();
		debug.AddComponent<DebugText>();
	}

	static void Level(bool withTrailer)
	{
		LevelManager levelManager = New("LevelManager").AddComponent<LevelManager>();
		// Only level_1 needs the trailer coupled to win; level_2 has no trailer at all.
		levelManager.requireTrailerToWin = withTrailer;

		GameObject truck = New("Truck");
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<AudioSource>();
		CamionManejo camion = truck.AddComponent<CamionManejo>();
		camion.GearRatio = new float[] { 8, 4, 2 };
		camion.CenterOfMass = New("CenterOfMass", truck).transform;
		camion.FrontLeftWheel = New("FrontLeftWheel", truck).AddComponent<WheelCollider>();
		camion.FrontRightWheel = New("FrontRightWheel", truck).AddComponent<WheelCollider>();
		camion.MiddleLeftWheel = New("MiddleLeftWheel", truck).AddComponent<WheelCollider>();
		camion.MiddleRightWheel = New("MiddleRightWheel", truck).AddComponent<WheelCollider>();
		camion.CrashSound = new AudioClip { name = "Crash" };
		camion.AirStopSound = new AudioClip { name = "AirStop" };
		// SmoothFollow finds this pivot by name; at height 2 with the near values 8 and 3 it puts
		// the Main Camera at (0, 5, -8), and when coupled, with 16 and 6, at (0, 8, -16).
		New("TargetCamera", truck).transform.localPosition = new Vector3(0, 2, 0);
		GameObject enganche = New("EngancheCamion", truck);
		enganche.tag = "EngancheCamion";
		enganche.AddComponent<Collider>();
		EngancheCamion engancheCamion = enganche.AddComponent<EngancheCamion>();
		engancheCamion.engancheCamion = enganche.AddComponent<Rigidbody>();
		engancheCamion.texturaEnganchar = Resources.Load("Enganchar") as Texture2D;
		engancheCamion.texturatDesenganchar = Resources.Load("Desenganchar") as Texture2D;

		// Without a trailer, commands naming Trailer or its children fail with "no object".
		if (withTrailer)
		{
			GameObject trailer = New("Trailer");
			trailer.AddComponent<Collider>();
			trailer.AddComponent<ConfigurableJoint>();
			New("TutorialObjects", trailer);
			New("EngancheAcoplado", trailer).AddComponent<Collider>().gameObject.tag = "EngancheAcoplado";
		}
		New("SoundBack").AddComponent<AudioSource>();
		New("Luz");
		New("WinPoint").AddComponent<Collider>();
		New("Ground").AddComponent<Collider>();
		New("Wall").AddComponent<Collider>();
		Barrier barrier = New("Barrier").AddComponent<Barrier>();
		barrier.barrierTube = New("Tube", barrier.gameObject);
		barrier.barrierTube.AddComponent<Animation>();
		New("Arrow").AddComponent<Arrow3D>();
		New("Main Camera").AddComponent<SmoothFollow>();
		GameObject top = New("Camera Top");
		top.transform.localPosition = new Vector3(0, 40, -10);
		top.AddComponent<CameraFar>();
		New("Camera First");
		New("Camera Back");

		// Buttons sit under GUIElements/GameControls so that a parent's SetActive(false) makes
		// every button under it inactive, since activeInHierarchy follows the parents.
		GameObject gameControls = New("GameControls", New("GUIElements"));
		GameObject truckControl = New("TruckControl", gameControls);
		Gui("Volante", truckControl, 0).AddComponent<RotableGui>();
		Gui("Acelerador", truckControl, 1).AddComponent<PedalAcelerador>();
		Gui("Freno", truckControl, 2).AddComponent<PedalFreno>();
		camion.palancaCambios = Gui("Palanca", truckControl, 3).AddComponent<PalancaCambios>();
		Gui("BotonEnganche", New("Acoplado", gameControls), 4).AddComponent<BotonEngancharDesenganchar>();
		Gui("BotonLuz", null, 5).AddComponent<BotonLuz>();
		Gui("CameraChange", null, 6).AddComponent<CameraChangeButton>();
		Gui("CameraLeft", null, 7).AddComponent<CameraControl>().direction = Directions.izquierda;
		Gui("CameraRight", null, 8).AddComponent<CameraControl>().direction = Directions.derecha;

		// LevelManager.Start hides Result, so Menu, Repetir and Siguiente stay inactive until
		// GameOver shows the screen; Siguiente is then shown only by Win.
		levelManager.resultScreen = New("Result");
		levelManager.resultText = levelManager.resultScreen.AddComponent<GUIText>();
		Gui("Menu", levelManager.resultScreen, 9).AddComponent<BotonesResultado>().tipoBoton = Boton.menu;
		Gui("Repetir", levelManager.resultScreen, 10).AddComponent<BotonesResultado>().tipoBoton = Boton.repetir;
		levelManager.botonSiguiente = Gui("Siguiente", levelManager.resultScreen, 11);
		levelManager.botonSiguiente.AddComponent<BotonesResultado>().tipoBoton = Boton.siguiente;
	}

	/// <summary>
	/// The GameObject constructor registers the object with Engine; setting the parent also adds it
	/// to the parent's children, which path look-ups walk.
	/// </summary>
	static GameObject New(string name, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent?.transform;
		return o;
	}

	// A button's texture, in the slot-th 100-pixel square along the bottom of the screen
	static GameObject Gui(string name, GameObject parent, int slot)
	{
		GameObject o = New(name, parent);
		GUITexture texture = o.AddComponent<GUITexture>();
		// Resources.Load here names each texture after its path, so a texture's name tells which
		// image a script has set.
		texture.texture = Resources.Load(name) as Texture;
		texture.pixelInset = new Rect(slot * 100, 0, 100, 100);
		return o;
	}
}
