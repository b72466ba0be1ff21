using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour
{
	public static string levelToLoad; // Nivel que carga la escena "loading"
	
	public GameObject[] stages; // Etapas del menu, se muestra una a la vez
	public int currentStage; // Etapa que se muestra
	
	public virtual void Start()
	{
		ShowStage(0);
	}
	
	public virtual void NextStage()
	{
		if (currentStage < stages.Length - 1) // Si no es la ultima
		{
			ShowStage(currentStage + 1);
		}
	}
	
	public virtual void PrevStage()
	{
		if (currentStage > 0) // Si no es la primera
		{
			ShowStage(currentStage - 1);
		}
	}
	
	// Muestro solo la etapa elegida
	public virtual void ShowStage(int stage)
	{
		currentStage = stage;
		for (int i = 0; i < stages.Length; i++)
		{
			stages[i].SetActive(i == stage);
		}
	}
}
