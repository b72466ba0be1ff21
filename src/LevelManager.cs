using UnityEngine;

[System.Serializable]
public class LevelManager : MonoBehaviour
{
	public static bool gameEnded; // Si el juego termino, ganado o perdido
	public static int nextLevel; // El numero del siguiente nivel
	
	public bool requireTrailerToWin; // Si para ganar se requiere el acoplado enganchado
	public string winText = "Well done, you have parked!"; // Texto al ganar
	public GameObject resultScreen; // El resultado: el texto y los botones
	public GUIText resultText; // Texto del resultado
	public GameObject botonSiguiente; // Boton siguiente, solo al ganar
	
	public virtual void Start()
	{
		// El siguiente nivel es el numero despues de "level_N"
		nextLevel = int.Parse(Application.loadedLevelName.Replace("level_", "")) + 1;
		resultScreen.SetActive(false); // El resultado se oculta hasta que termina el juego
	}
	
	public virtual void Win()
	{
		GameOver(winText);
		botonSiguiente.SetActive(true); // Solo al ganar se pasa al siguiente nivel
	}
	
	public virtual void GameOver(string text)
	{
		gameEnded = true;
		resultText.text = text; // Muestro el texto y los botones
		resultScreen.SetActive(true);
		botonSiguiente.SetActive(false);
	}
}
