using UnityEngine;

// El volante
[System.Serializable]
public class RotableGui : MonoBehaviour
{
	public float angle; // Angulo del volante, 0 hacia arriba
	public float maxAngle = 100.0f; // Angulo maximo hacia cada lado
	
	public virtual void Update()
	{
		Vector3? punto = PedalAcelerador.Apretado(guiTexture);
		if (punto == null) // Suelto, vuelve al centro
		{
			angle = 0;
			return;
		}
		// El angulo del punto alrededor del centro: del lado derecho es negativo, y el camion gira a la derecha
		Vector2 centro = guiTexture.pixelInset.center;
		angle = Mathf.Clamp(Mathf.Atan2(centro.x - punto.Value.x, punto.Value.y - centro.y) * Mathf.Rad2Deg, -maxAngle, maxAngle);
	}
}
