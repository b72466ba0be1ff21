using UnityEngine;

[System.Serializable]
public class EngancheCamion : MonoBehaviour
{
	public bool permitirEnganchar; // Permitir enganchar
	public bool enganchado; // Si esta enganchado
	public GUITexture guiEnganche; // El ícono del enganche
	public Texture2D texturaEnganchar; // Texturas del boton enganchar
	public Texture2D texturatDesenganchar; // Texturas del boton desenganchar
	public Rigidbody engancheCamion; // El punto de enganche del camion
	
	ConfigurableJoint joint; // El img joint entre el camion y el acoplado
	
	public virtual void Start()
	{
		if (GameObject.Find("Trailer"))
		{
			joint = GameObject.Find("Trailer").GetComponent("ConfigurableJoint") as ConfigurableJoint;
			// Busco el joint
		}
		// Busco los objetos que denotaran el enganche
		guiEnganche = GameObject.Find("GUIElements/GameControls/Acoplado/BotonEnganche").GetComponent("GUITexture") as GUITexture;
		guiEnganche.enabled = false;
	}
	
	// Cuando el punto de acoplamiento del camion uentra con el punto de acoplamiento del acoplado...
	public virtual void OnTriggerStay(Collider other)
	{
		// This runs only on the truck's hitch collider, and only while uncoupled, so the coupling
		// icon stays hidden once attached.
		if (collider.tag == "EngancheCamion" && other.tag == "EngancheAcoplado" && enganchado == false) // Si no están enganchados ambos...
		{
			guiEnganche.enabled = true; // Muestro el icono del enganche
			guiEnganche.texture = texturaEnganchar; // Muestro la textura de icono  del enganche
			permitirEnganchar = true; // Permito engancharlo
		}
	}
	
	// Cuando ambos puntos de acoplamiento del camion y acoplado dejan de colisionar... 
	public virtual void OnTriggerExit(Collider other)
	{
		// The if statement covers only the next line, so permitirEnganchar is cleared on any
		// trigger exit, including when coupled.
		if (collider.tag == "EngancheCamion" && other.tag == "EngancheAcoplado" && enganchado == false) // Si no están enganchados ambos...
			guiEnganche.enabled = false; // Oculto el icono del enganche
		permitirEnganchar = false; // Desactivo el permiso para engancharlo
	} 
	
	// Funcion Enganchar...
	public virtual void Enganchar()
	{
		enganchado = true; // Activo el boton de enganchado
		
		// Coupling needs a Trailer with a ConfigurableJoint. Without one, joint is null and this
		// line throws.
		joint.connectedBody = engancheCamion; // Y engancho el joint
		guiEnganche.texture = texturatDesenganchar; // El icono cambia a desenganchar 
	}
	
	// Funcion Desenganchar...
	public virtual void Desenganchar()
	{
		enganchado = false; // Desactivo el boton de enganchado
		
		// The icon is not changed here. It keeps the uncouple texture until the hitch triggers
		// touch again.
		joint.connectedBody = null; // Y desengancho el joint	
	}
	
	public virtual void Main()
	{
	}
}
