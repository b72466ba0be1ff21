/*
 * Handles the result-screen buttons. The Boton value set in the inspector decides what a press
 * does: go to the main menu, reload the current scene, or load the next level through the loading
 * scene. Each branch first clears LevelManager.gameEnded, because that static flag keeps its value
 * across scene loads.
 */
using UnityEngine;

[System.Serializable]
public class BotonesResultado : MonoBehaviour
{
	/// <summary>
	/// Only menu, repetir and siguiente are handled, so any other value leaves the button inert.
	/// </summary>
	public Boton tipoBoton ; // Tipo de boton que es, viene desde el inspector
	
	public virtual void Update()
	{
		//Here we check if the device for example Computer or iPhone
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			foreach (Touch touch in Input.touches)
			{
				if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
				{
					if (tipoBoton == Boton.menu)
					{
						LevelManager.gameEnded = false;
						Application.LoadLevel("main_menu");
					}
					
					if (tipoBoton == Boton.repetir)
					{
						LevelManager.gameEnded = false;
						// Reloading by loadedLevelName restarts the same level from its initial
						// state.
						Application.LoadLevel(Application.loadedLevelName);
					}
					
					if (tipoBoton == Boton.siguiente)
					{
						LevelManager.gameEnded = false;
						// Stores the target scene name in a static field before switching scenes;
						// with nextLevel 3 it becomes level_3.
						GameManager.levelToLoad = "level_" + LevelManager.nextLevel;
						Application.LoadLevel("loading");
					}
				}
			}
		}
		else
		{
			// The desktop path mirrors the touch path, triggered by one left click over the
			// texture.
			if (Input.GetMouseButtonDown(0))
			{
				if (guiTexture.HitTest(Input.mousePosition))
				{
					if (tipoBoton == Boton.menu)
					{
						LevelManager.gameEnded = false;
						Application.LoadLevel("main_menu");
					}
					
					if (tipoBoton == Boton.repetir)
					{
						LevelManager.gameEnded = false;
						Application.LoadLevel(Application.loadedLevelName);
					}
					
					if (tipoBoton == Boton.siguiente)
					{
						LevelManager.gameEnded = false;
						GameManager.levelToLoad = "level_" + LevelManager.nextLevel;
						Application.LoadLevel("loading");
					}
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
