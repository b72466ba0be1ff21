using UnityEngine;

[System.Serializable]
public class PedalAcelerador : MonoBehaviour
{
	public float forward; // 1 mientras se aprieta el pedal, sino 0
	
	public virtual void Update()
	{
		forward = Apretado(guiTexture) != null ? 1 : 0;
	}
	
	// El punto donde un dedo o el mouse aprieta la textura, o null si no la aprietan
	public static Vector3? Apretado(GUITexture textura)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			foreach (Touch touch in Input.touches)
			{
				if (textura.HitTest(touch.position))
				{
					return touch.position;
				}
			}
		}
		else
		{
			if (Input.GetMouseButton(0) && textura.HitTest(Input.mousePosition))
			{
				return Input.mousePosition;
			}
		}
		return null;
	}
}
