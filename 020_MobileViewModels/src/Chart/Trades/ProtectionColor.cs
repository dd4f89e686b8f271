/*
 * Colour roles for protection and order lines: positive and negative accents, disabled, ready to
 * create, and blue.
 */
namespace Mobile.ViewModels.Chart.Trades
{
	public enum ProtectionColor
	{
		PositiveAccent, NegativeAccent, Disabled, ReadyToCreate,
		Blue
	}
}
