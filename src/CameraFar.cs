using UnityEngine;

[System.Serializable]
public class CameraFar : MonoBehaviour
{
	public Transform target;
	// Puntero hacia el target
	
	public virtual void Start()
	{
		// The target must be named "Truck". LookAt runs each frame so the camera keeps facing it.
		target = GameObject.Find("Truck").transform;
		//Busco el camion
	}
	
	// Actulizo la mirada de la camara hacia el target
	public virtual void Update()
	{
		transform.LookAt(target);	
	}
	
	public virtual void Main()
	{
	}
}
