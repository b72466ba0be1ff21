// Tipo de boton del resultado
public enum Boton
{
	menu,
	repetir,
	siguiente
}
