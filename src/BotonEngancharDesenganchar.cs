using UnityEngine;

[System.Serializable]
public class BotonEngancharDesenganchar : MonoBehaviour
{
	public SmoothFollow smoothFollow; // Referencia hacia el script que maneja los movimientos de la camara
	public CamionManejo truckScript; // Referencia hacia el script CamionManejo
	public EngancheCamion engancheAcopladoScript; // Referencia hacia el script EngancheCamion
	
	private float newCameraPosition; // La nueva posicion en distancia de la camara
	private float newCameraPivotPosition; // La nueva posicion en altura de la camara
	
	public virtual void Start()
	{
		// Busco los scripts anteriores...
		smoothFollow = GameObject.Find("Main Camera").GetComponent("SmoothFollow") as SmoothFollow;
		// These lookups need objects named exactly "Truck" and "Truck/EngancheCamion", or the
		// later calls will throw.
		truckScript = GameObject.Find("Truck").GetComponent("CamionManejo") as CamionManejo;
		engancheAcopladoScript = GameObject.Find("Truck/EngancheCamion").GetComponent("EngancheCamion") as EngancheCamion;
		// Activo la posicion de la camara cerca del camion
		NearCamera();
	}
	
	public virtual void Update()
	{
		// Si el celular es un android o un iphone
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			foreach (Touch touch in Input.touches)
			{
				// Only the Began phase counts, so holding a finger toggles once and does not flip
				// the coupling every frame.
				if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began) // Si toca la pantalla
				{
					if (engancheAcopladoScript.enganchado == true) // Y si esta enganchado 
					{
						// The truck's flag is kept in step with the hitch state, because
						// CamionManejo uses AttachedTrailer for tutorial objects and the win
						// check.
						truckScript.AttachedTrailer = false; // Le digo que no esta enganchado
						engancheAcopladoScript.Desenganchar(); // Y lo desengancho
						NearCamera(); // Cambio el posicionamiento de la camara cerca del camion
					}
					else if (engancheAcopladoScript.permitirEnganchar == true) // Y si no esta enganchado y se le permite enganchar
					{
						truckScript.AttachedTrailer = true; // Le digo que esta enganchado
						engancheAcopladoScript.Enganchar(); // Y lo enganho
						// The camera moves back while a trailer is attached.
						FarCamera(); // Cambio el posicionamiento de la camara lejos del camion
					}
				}
			}
		}
		else // sino....
		{
			if (Input.GetMouseButtonDown(0)) // Si el mouse clickea
			{
				if (guiTexture.HitTest(Input.mousePosition))
				{
					if (engancheAcopladoScript.enganchado == true)
					{
						truckScript.AttachedTrailer = false;
						engancheAcopladoScript.Desenganchar();
						NearCamera();
					}
					else if (engancheAcopladoScript.permitirEnganchar == true)
					{
						truckScript.AttachedTrailer = true;
						engancheAcopladoScript.Enganchar();	
						FarCamera();
					}
				}
			}
		}
	}
	
	// Funcion pora desactivar el posicionamiento de la camara
	public virtual void FarCamera()
	{
		smoothFollow.closeCamera = false;
	}
	
	// Funcion para activar el posicionamiento de la camara
	public virtual void NearCamera()
	{
		smoothFollow.closeCamera = true;
	}
	
	public virtual void Main()
	{
	}
}
