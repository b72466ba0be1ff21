using UnityEngine;

[System.Serializable]
public class CamionManejo : MonoBehaviour
{
	LevelManager levelManager;
	
	public Transform CenterOfMass;

	/// <summary>
	/// // Variables del volante, aceleracion y frenado
	/// </summary>
	
	private RotableGui volante;
	private PedalAcelerador pedalAcelerador;
	private PedalFreno pedalFreno;
	public PalancaCambios palancaCambios;
	
	/// <summary>
	/// // Variables para los Rigidbodys
	/// </summary>
	
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider MiddleLeftWheel;
	public WheelCollider MiddleRightWheel;
	
	// Variables para los sonidos
	
	public AudioClip CrashSound;
	public AudioClip AirStopSound;
	
	public float[] GearRatio;
	// Almacena las diferentes velocidades
	
	public int CurrentGear ;

	public int MaxSpeedFwd = 6;
	// La velocidad maxima hacia adelante
	public int MaxSpeedRev = 3;
	// La velocidad maxima hacia atras
	public float EngineTorque = 230.0f;
	// La potencia de arranque del camion
	public float MaxEngineRPM = 3000.0f;
	// las vueltas maximas del motor
	public float MinEngineRPM = 1000.0f;
	// las vueltas minimas del motor
	public float BrakeTorque = 1000.0f;
	// La potencia de frenado
	
	private float EngineRPM ;

	public bool AttachedTrailer;
	// Si el acoplado esta enganchado
	
	public GameObject tutorialObjects; // Objetos del tutorial
	
	bool permitirAirStopSound; // Permitir sonido de air stop
	
	public AudioSource soundBack;
	
	public virtual void Start()
	{
		// Setting the center of mass from a child transform makes the truck more stable.
		// CenterOfMass must be assigned.
		rigidbody.centerOfMass = CenterOfMass.localPosition;
		//Para que el camion tenga mayor estabilidad. Asigna el centro de masa
		
		// Cargo  la refencia de los scripts...
		levelManager = GameObject.Find("LevelManager").GetComponent("LevelManager") as LevelManager;
		volante = GameObject.Find("GUIElements/GameControls/TruckControl/Volante").GetComponent("RotableGui") as RotableGui;
		pedalAcelerador = GameObject.Find("GUIElements/GameControls/TruckControl/Acelerador").GetComponent("PedalAcelerador") as PedalAcelerador;
		pedalFreno = GameObject.Find("GUIElements/GameControls/TruckControl/Freno").GetComponent("PedalFreno") as PedalFreno;
		soundBack = (AudioSource)GameObject.Find("SoundBack").GetComponent(typeof(AudioSource));
		
		if (GameObject.Find("Trailer/TutorialObjects")) // Encuentro los objetos del tutorial
		{
			tutorialObjects = GameObject.Find("Trailer/TutorialObjects");	
		}
	}
	
	public virtual void Update()
	{
		// TutorialObjects exist only in levels that have a Trailer. They are shown while the truck
		// is uncoupled.
		if (tutorialObjects) // Si se encontro...
		{
			if (AttachedTrailer) // Y esta enganchado
			{
				tutorialObjects.SetActive(false); // Se desactivan los objetos
			}
			else // Y no esta enganchado
			{
				tutorialObjects.SetActive(true); // Se activan
			}
		}
	}
	
	public virtual void FixedUpdate()
	{
		// Engine RPM is the mean front-wheel RPM times the current gear ratio. For example, wheels
		// at 100 and 120 RPM with a ratio of 20 give 2200.
		EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
		
		ShiftGears();
		//Cambios de los cambios, HAHA
		
		audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1.0f;
		// The pitch runs from 1 at no RPM up to a cap of 2, which it reaches at MaxEngineRPM.
		if (!( audio.pitch <= 2.0f))
		{
			audio.pitch = 2.0f;
		}
		//Se relaciona el sonido con las vueltas del motor
		
		if (!palancaCambios.palancaReversa) // Si no esta en reversa
		{
			if (soundBack.isPlaying) 
			{
				soundBack.Stop();
			}
			// Torque is split across the gear ratio, so a higher ratio gives less torque. For
			// example, 230 divided by 4 at full pedal is 57.5.
			MiddleLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * pedalAcelerador.forward;
			MiddleRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * pedalAcelerador.forward;
			// Above MaxSpeedFwd (in m/s) the drive torque is cut, which limits top speed.
			if (!(rigidbody.velocity.magnitude <= MaxSpeedFwd))
			{
				MiddleLeftWheel.motorTorque = 0.0f;
				MiddleRightWheel.motorTorque = 0.0f;
			}
			//Placa de acelercion. Necesita una palanca de cambios que lo active
		}
		
		if (palancaCambios.palancaReversa) // Si esta reversa
		{
			if (!soundBack.isPlaying) 
			{
				soundBack.Play();
			}
			// In reverse the same torque is negated, and it is capped by MaxSpeedRev.
			MiddleLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * pedalAcelerador.forward * -1;
			MiddleRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * pedalAcelerador.forward * -1;
			if (!(rigidbody.velocity.magnitude <= MaxSpeedRev))
			{
				MiddleLeftWheel.motorTorque = 0.0f;
				MiddleRightWheel.motorTorque = 0.0f;
			}
			//Acelerador en reversa. También necesita palanca.
		}
		
		MiddleLeftWheel.brakeTorque = BrakeTorque * pedalFreno.brake;
		MiddleRightWheel.brakeTorque = BrakeTorque * pedalFreno.brake;
		//Placa de frenado
		
		// Si ninguard de los pedales de acelerador o freno esta apretado
		if(pedalAcelerador.forward == 0 && pedalFreno.brake == 0)
		{
			// A small brake of 50 with no pedal pressed stops the truck from rolling freely.
			MiddleLeftWheel.brakeTorque = 50;
			MiddleRightWheel.brakeTorque = 50;
		}
		
		// The wheel angle is divided by 5, so 100 degrees on the wheel gives a steer angle of -20.
		FrontLeftWheel.steerAngle = -volante.angle / 5;
		FrontRightWheel.steerAngle = -volante.angle / 5;
		//Acá se dan los giros.
		
		if (LevelManager.gameEnded)
		{
			// After the game ends, full brake overrides whatever the pedals set.
			MiddleLeftWheel.brakeTorque = BrakeTorque;
			MiddleRightWheel.brakeTorque = BrakeTorque;
		}
		
		// The air-brake sound plays once per stop. Speed has to go above 0.5 again before it can
		// play on the next stop.
		if (rigidbody.velocity.magnitude < 0.01f && permitirAirStopSound)
		{
			audio.PlayOneShot(AirStopSound);
			permitirAirStopSound = false;
		}
		
		if (rigidbody.velocity.magnitude > 0.5f)
		{
			permitirAirStopSound = true;
		}
		
		
	}
	
	public virtual void ShiftGears()
	{
		// If the engine is at its max rpm, and we aren't in the max gear , shift "up"
		if (EngineRPM >= MaxEngineRPM) {
			// If no gear brings the RPM under the maximum, the gear stays as it is.
			int AppropriateGear = CurrentGear;
			
			//for all the gears...
			for (int i = 0; i < GearRatio.Length; i++) {
				
				//if the VIRTUAL RPM (as high as it would be) is below max but the NEXT VIRTUAL RPM (^^^^^^), then we have our appropriate gear
				if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM) {
					AppropriateGear = i;
					break;
				}	
			}
			CurrentGear = AppropriateGear;
		}	
		
		// Pretty, pretty much all the same
		if (EngineRPM <= MinEngineRPM) {
			int AppropriateGear = CurrentGear;
			
			// This searches from the highest ratio down and picks the first gear whose RPM would
			// stay above the minimum.
			for (int j = GearRatio.Length - 1; j >= 0; j--) {
				if (FrontLeftWheel.rpm * GearRatio[j] > MinEngineRPM) {
					AppropriateGear = j;
					break;
				}	
			}
			
			CurrentGear = AppropriateGear;
		}
	}
	
	public virtual void OnTriggerStay(Collider other)
	{
		// Si un item del nivel llamado "WinPoint" colisiona con el camion
		if (other.name=="WinPoint")
		{
			// Y ademas el camion esta quieto...
			if (rigidbody.velocity.magnitude < 0.001f && LevelManager.gameEnded == false)
			{
				if (levelManager.requireTrailerToWin)// Relizo una pregunta para diferenciar el final del nivel para cuando se requiere enganchar y para cuando no se requiere
				{
					if (AttachedTrailer == true) // Si se requiere enganchar y ademas el acoplado esta enganchado...
						levelManager.Win(); // Gana
					else // ...Sino, no gana
						return;
				}
				else if (levelManager.requireTrailerToWin == false) // Y si no se requiere enganchar... 
					levelManager.Win(); // Gana
				}
		}
	}
	
	// Cuando el auto choca...
	public virtual void OnCollisionEnter(Collision collision)
	{
		// Hits on the bridge, the ground, the ramp or any part of the trailer do not count as
		// crashes.
		if (collision.collider.name!="Puente" && collision.collider.transform.root.name!="Trailer" && collision.collider.name!="Ground" 
			&& collision.collider.name!="Subida" && collision.collider.name!="Acoplado" && collision.collider.name!="EngancheAcoplado" && LevelManager.gameEnded == false)
		{
			audio.PlayOneShot(CrashSound); // Reproduzco el sonido de choque
			levelManager.GameOver("Oh no, you have crashed!"); // Llamo al llamar al GameOver del manejador de niveles, mandandole un texto de referencia
		}
	}
	
	public virtual void Main()
	{
	}
}
