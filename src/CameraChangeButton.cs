using UnityEngine;

[System.Serializable]
public class CameraChangeButton : MonoBehaviour
{
	public Cameras currentCamera; // Variable para almacenar el valor de la camara actual
	
	private GameObject cameraNormal; 
	private GameObject cameraTop;
	private GameObject cameraFirst;
	private GameObject cameraBack;
		
	public virtual void Start()
	{
		// Obtengo todas las camaras que puedo activar
		cameraNormal = GameObject.Find("Main Camera");
		cameraTop = GameObject.Find("Camera Top");
		cameraFirst = GameObject.Find("Camera First");
		cameraBack = GameObject.Find("Camera Back");
		// Configuro la camara inicial en la normal
		SetCameraNormal();
	}
	
	public virtual void Update()
	{
		// The button is dimmed to 0.2 alpha on every frame and lit to 0.35 only on the frame it is
		// pressed.
		Color dimColor = guiTexture.color;
		dimColor.a = 0.2f;
		guiTexture.color = dimColor;
		
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			foreach (Touch touch in Input.touches)
			{
				if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
				{
					Color litColor = guiTexture.color;
					litColor.a = 0.350f;
					guiTexture.color = litColor;
					
					// Comparo el valor de la camara actual...
					if (currentCamera == Cameras.normal) // Si es la normal, cambio a la top
					{ 
						SetCameraTop();
					}
					else if (currentCamera == Cameras.top) // Si es la top, cambio a la primera persona
					{
						SetCameraFirst();
					}
					else if (currentCamera == Cameras.first) // Si es la primera persona, cambio a la normal
					{
						SetCameraNormal();	
					}
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown(0))
			{
				if (guiTexture.HitTest(Input.mousePosition))
				{
					Color litColor = guiTexture.color;
					litColor.a = 0.350f;
					guiTexture.color = litColor;
					
					if (currentCamera == Cameras.normal)
					{	
						SetCameraTop();
					}
					else if (currentCamera == Cameras.top)
					{	
						SetCameraFirst();
					}
					else if (currentCamera == Cameras.first)
					{	
						SetCameraNormal();	
					}
				}
			}
		}
			
	}
	
	public virtual void SetCameraTop()
	{
		// All four cameras are set on every switch, so exactly the chosen set ends up active.
		cameraNormal.SetActive(false);
		cameraFirst.SetActive(false);
		cameraTop.SetActive(true);
		cameraBack.SetActive(false);
		currentCamera = Cameras.top;
	}
	
	public virtual void SetCameraNormal()
	{
		cameraNormal.SetActive(true);
		cameraFirst.SetActive(false);
		cameraTop.SetActive(false);
		cameraBack.SetActive(false);
		currentCamera = Cameras.normal;
	}
	
	public virtual void SetCameraFirst()
	{
		cameraNormal.SetActive(false);
		cameraFirst.SetActive(true);
		cameraTop.SetActive(false);
		// Camera Back is active together with first person, while every other mode turns it off.
		cameraBack.SetActive(true);
		currentCamera = Cameras.first;
	}
	
	public virtual void Main()
	{
	}
}
