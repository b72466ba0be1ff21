// Direccion de los botones de la camara
public enum Directions
{
	izquierda,
	derecha
}
