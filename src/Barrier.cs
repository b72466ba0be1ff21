using UnityEngine;
using System.Collections;

[System.Serializable]
public class Barrier : MonoBehaviour
{
	public GameObject barrierTube; // Objeto a animar
	public int timeUp = 5; // Tiempo de subida de la barrera
	public int timeDown = 5; // Tiempo de baja de la barrera
	
	private bool waiting; // Variable para activar la espera
	private string barrierState = "down"; // Variable de estado, comienza siempre abajo
	
	private bool gameEnded;
	
	public virtual void Update()
	{
		// The waiting flag stops a new coroutine from starting each frame while one cycle is still
		// running.
		if (barrierState == "down" && waiting == false && !LevelManager.gameEnded) // Si esta abajo y no espera
		{
			StartCoroutine(BarrierUp()); // Inicia la coroutine que la sube 
		}
		
		if (barrierState == "up" && waiting == false && !LevelManager.gameEnded)  // Si esta arriba y no espera
		{
			StartCoroutine(BarrierDown()); // Inicia la coroutine que la baja
		}
		
		if (LevelManager.gameEnded)
		{
			// Stop is called on every frame once the game has ended, and no new cycle starts after
			// that point.
			barrierTube.animation.Stop();
		}
	}
	
	public virtual IEnumerator BarrierUp()
	{
		barrierTube.animation.Play("BarrierUp"); // Reproduce la animacion de referencia de subida
		waiting = true; // Activa el flag hasta que la barrera suba y baje 
		// The state flips as soon as the animation starts, so the next Update starts the opposite
		// move once the wait ends.
		barrierState = "up"; // Cambia el estado de la barrera
		// timeUp is an int in seconds and should be at least the length of the clip, or the
		// barrier reverses before the move finishes.
		yield return new WaitForSeconds (timeUp); // Espera el tiempo de referencia hasta que la barrera termina de subir
		waiting = false; // Desactiva el flag de espera
	}
	
	public virtual IEnumerator BarrierDown()
	{
		barrierTube.animation.Play("BarrierDown"); // Reproduce la animacion de referencia de bajada
		waiting = true; // Activa el flag hasta que la barrera suba y baje 
		barrierState = "down"; // Cambia el estado de la barrera
		yield return new WaitForSeconds (timeDown); // Espera el tiempo de referencia hasta que la barrera termina de bajar
		waiting = false; // Desactiva el flag de espera
	}
	
	public virtual void Main()
	{
	}
}
