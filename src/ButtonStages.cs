/*
 * Forwards presses on a GUI texture to GameManager.NextStage or PrevStage. The GameObject's own
 * name, NextStage or PrevStage, decides which one is called.
 */
using UnityEngine;

[System.Serializable]
public class ButtonStages : MonoBehaviour
{
	GameManager gameManager; // Manejador del juego
	
	// Cuando comenzamos 
	public virtual void Start()
	{
		// Found once in Start by object name and component name, then cast with as.
		gameManager = GameObject.Find("GameManager").GetComponent("GameManager") as GameManager; // Busco el manejador del juego
	}
	
	// Cuando tocamos los botones de siguiente nivel o anterior nivel...
	public virtual void Update()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			foreach (Touch touch in Input.touches)
			{
				// Only a touch that begins on the button counts, so a held finger steps one stage.
				if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
				{
					// An object with any other name still tests for hits but calls neither method.
					if (transform.name == "NextStage")
					{
						gameManager.NextStage();	
					}	
					
					
					if (transform.name == "PrevStage")
					{
						gameManager.PrevStage();	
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
					if (transform.name == "NextStage")
					{
						gameManager.NextStage();	
					}	
					
					
					if (transform.name == "PrevStage")
					{
						gameManager.PrevStage();	
					}	
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
