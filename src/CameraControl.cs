using UnityEngine;

[System.Serializable]
public class CameraControl : MonoBehaviour
{
	CameraChangeButton cameraChange; // Referencia del CameraChange
	
	Transform cameraTarget;
	
	public Directions direction; // Direccion que asigno desde el inspector
	
	private Transform cameraTop;
	
	public virtual void Awake()
	{
		// TargetCamera is the pivot that the normal camera follows, so turning it turns that view.
		cameraTarget = GameObject.Find("TargetCamera").transform;
		cameraTop = GameObject.Find("Camera Top").transform;
		
		cameraChange = (CameraChangeButton)GameObject.Find("CameraChange").GetComponent(typeof(CameraChangeButton));
	}
	
	public virtual void Update()
	{
		Color dimColor = guiTexture.color;
		dimColor.a = 0.2f;
		guiTexture.color = dimColor;
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			foreach (Touch touch in Input.touches)
			{
				// Touches are not limited to Began, because holding the button keeps turning or
				// moving the camera each frame.
				if (guiTexture.HitTest(touch.position))
				{
					Color litColor = guiTexture.color;
					litColor.a = 0.35f;
					guiTexture.color = litColor;
							
					if (cameraChange.currentCamera == Cameras.normal)
					{
						// Si la direccion es izquierda y la camara es normal, roto la camara objetivo a la izquierda y los giros de la camara normal lo siguien y tambien rota
						if (direction == Directions.izquierda)
							cameraTarget.Rotate(0, 60 * Time.deltaTime, 0);
						// Si la direccion es derechay la camara es normal, roto la camara objetivo a la derecha y los giros de la camara normal lo siguien y tambien rota
						if (direction == Directions.derecha)
							cameraTarget.Rotate(0, 60 * Time.deltaTime * -1, 0);
					}
					else if (cameraChange.currentCamera == Cameras.top)
					{
						if (direction == Directions.izquierda)
						{
							// The top camera moves 50 units per second along its own forward axis,
							// which serves as a zoom.
							cameraTop.Translate(0, 0, 50 * Time.deltaTime * -1);
						}
						if (direction == Directions.derecha)
						{
							cameraTop.Translate(0, 0, 50 * Time.deltaTime);
						}
						
					}
							
				}
			}
		}
		else
		{
			if (Input.GetMouseButton(0))
			{
				if (guiTexture.HitTest(Input.mousePosition))
				{
					Color litColor = guiTexture.color;
					litColor.a = 0.35f;
					guiTexture.color = litColor;
					
					if (cameraChange.currentCamera == Cameras.normal)
					{
						// Si la direccion es izquierda y la camara es normal, roto la camara objetivo a la izquierda y los giros de la camara normal lo siguien y tambien rota
						if (direction == Directions.izquierda)
							cameraTarget.Rotate(0, 60 * Time.deltaTime, 0);
						
						// Si la direccion es derechay la camara es normal, roto la camara objetivo a la derecha y los giros de la camara normal lo siguien y tambien rota
						if (direction == Directions.derecha)
							cameraTarget.Rotate(0, 60 * Time.deltaTime * -1, 0);
					}
					else if (cameraChange.currentCamera == Cameras.top)
					{
						if (direction == Directions.izquierda)
						{
							cameraTop.Translate(0, 0, 50 * Time.deltaTime * -1);
						}
						if (direction == Directions.derecha)
						{
							cameraTop.Translate(0, 0, 50 * Time.deltaTime);
						}
						
					}
					
				}
			}
		}
		// Whatever the input, the top camera is pinned above the target in X and Z, with its
		// height clamped to the range 15 to 80.
		cameraTop.position = new Vector3(cameraTarget.position.x, 
											Mathf.Clamp(cameraTop.position.y, 15, 80), 
											cameraTarget.position.z);
	}
	
	public virtual void Main()
	{
	}
}
