/*
 * Lists the aura modes that a marker shape is created with or later set to.
 */
namespace Mobile.ViewModels.Chart.Panels.Drawings.Shapes
{
	public enum AuraMode
	{
		None,
		Standard,
		DoubleWidth,
		Always
	}
}
