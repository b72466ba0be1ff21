/*
 * Toggles a scene object named Luz on and off from a GUI texture button and swaps the button's
 * texture to match. Start finds the object, loads the on and off textures from Resources and hides
 * the object. Update then flips its active state on each new touch or left click over the button.
 */
using UnityEngine;

[System.Serializable]
public class BotonLuz : MonoBehaviour
{
	public GameObject luzObject;
	public Texture botonOn;
	public Texture botonOff;
	
	public virtual void Start()
	{
		luzObject = GameObject.Find("Luz"); // Asigno la variable para valer el objeto
		botonOn = Resources.Load("BotonLuzOn") as Texture; // Asigno las texturas
		botonOff = Resources.Load("BotonLuzOff") as Texture;
		
		// Because the object starts hidden, the first press turns it on and shows the on texture.
		luzObject.SetActive(false);
	}
	
	public virtual void Update()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			foreach (Touch touch in Input.touches)
			{
				if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
				{
					// Searches again only when the stored reference is missing or destroyed.
					if(!luzObject)
					{
						luzObject = GameObject.Find("Luz");
					}
					// The current state picks the branch, so each press flips it and sets the
					// texture for the new state.
					if (luzObject.activeInHierarchy)
					{
						luzObject.SetActive(false);
						guiTexture.texture = botonOff;
					}
					else
					{
						luzObject.SetActive(true);
						guiTexture.texture = botonOn;
					}
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown(0))
			{
				if(guiTexture.HitTest(Input.mousePosition))
				{
					if(!luzObject)
					{
						luzObject = GameObject.Find("Luz");
					}
					if (luzObject.activeInHierarchy)
					{
						luzObject.SetActive(false);
						guiTexture.texture = botonOff;
					}
					else
					{
						luzObject.SetActive(true);
						guiTexture.texture = botonOn;
					}
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
