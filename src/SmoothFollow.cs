using UnityEngine;

[System.Serializable]
public class SmoothFollow : MonoBehaviour
{
	public Transform target; // El pivote que sigue la camara
	public bool closeCamera = true; // Si la camara esta cerca del camion
	public float nearDistance = 8.0f; // Distancia y altura cerca del camion
	public float nearHeight = 3.0f;
	public float farDistance = 16.0f; // Distancia y altura lejos, con el acoplado enganchado
	public float farHeight = 6.0f;
	
	public virtual void Start()
	{
		target = GameObject.Find("TargetCamera").transform; // Busco el pivote que gira CameraControl
	}
	
	// Despues de los movimientos del frame, me pongo detras del pivote y lo miro
	public virtual void LateUpdate()
	{
		float distance = closeCamera ? nearDistance : farDistance;
		float height = closeCamera ? nearHeight : farHeight;
		transform.position = target.position - target.forward * distance + new Vector3(0, height, 0);
		transform.LookAt(target);
	}
}
