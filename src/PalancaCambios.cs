/*
 * Toggles palancaReversa between forward and reverse once for each new press on this object's
 * GUITexture: on iPhone or Android for each touch that begins on it, elsewhere on the frame the
 * left button goes down over it.
 */
using UnityEngine;

[System.Serializable]
public class PalancaCambios : MonoBehaviour
{
	public bool palancaReversa; // Si esta en reversa
	
	public virtual void Update()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			foreach (Touch touch in Input.touches)
			{
				if (guiTexture.HitTest(touch.position) && touch.phase == TouchPhase.Began)
				{
					palancaReversa = !palancaReversa; // Cambio entre adelante y reversa
				}
			}
		}
		else
		{
			if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
			{
				palancaReversa = !palancaReversa;
			}
		}
	}
}
