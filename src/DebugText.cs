/*
 * Writes the IPhonePlayer enum name and the current platform's name to the GUIText every frame.
 */
using UnityEngine;

[System.Serializable]
public class DebugText : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		guiText.text = RuntimePlatform.IPhonePlayer + " es " + Application.platform.ToString();
	}
	
	public virtual void Main()
	{
	}
}
