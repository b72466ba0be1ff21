/*
 * Loads the select_truck scene as soon as this GUI texture is touched or clicked.
 */
using UnityEngine;

[System.Serializable]
public class ChangeTruckButton : MonoBehaviour
{
	public virtual void Update()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			foreach (Touch touch in Input.touches)
			{
				// There is no phase check here, so any touch over the button triggers the load,
				// including a moving or held one.
				if (guiTexture.HitTest(touch.position))
				{
					Application.LoadLevel("select_truck"); // Carga la seleccion de camionetas
				}
			}
		}
		else
		{
			// GetMouseButton is true for as long as the button is held, not only on the press
			// frame.
			if (Input.GetMouseButton(0))
			{
				if (guiTexture.HitTest(Input.mousePosition))
				{
					Application.LoadLevel("select_truck"); // Carga la seleccion de camionetas
				}
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
