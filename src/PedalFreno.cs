using UnityEngine;

[System.Serializable]
public class PedalFreno : MonoBehaviour
{
	public float brake; // 1 mientras se aprieta el pedal, sino 0
	
	public virtual void Update()
	{
		brake = PedalAcelerador.Apretado(guiTexture) != null ? 1 : 0;
	}
}
