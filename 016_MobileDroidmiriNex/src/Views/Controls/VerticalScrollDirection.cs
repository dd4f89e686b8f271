/*
 * Direction of a vertical scroll: up or down.
 */
namespace Mobile.Droid.miriNex.Views.Controls
{
	public enum VerticalScrollDirection
	{
		Up,
		Down
	}
}
