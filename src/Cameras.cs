// Camaras que se pueden activar con CameraChange
public enum Cameras
{
	normal,
	top,
	first
}
