using UnityEngine;

// Script de la escena "loading"
[System.Serializable]
public class Loading : MonoBehaviour
{
	public virtual void Start()
	{
		Application.LoadLevel(GameManager.levelToLoad); // Carga el nivel elegido
	}
}
