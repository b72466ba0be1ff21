using UnityEngine;

[System.Serializable]
public class Arrow3D : MonoBehaviour
{
	public virtual void Update()
	{
		// This turns at 50 degrees per second around local Z, scaled by frame time so the speed
		// does not depend on frame rate.
		transform.Rotate(new Vector3(0, 0, 50 * Time.deltaTime)); // Gira la flecha del nivel
	}
	
	public virtual void Main()
	{
	}
}
