/*
 * Formats a price as text for a given bar component.
 */
using Mobile.ViewModels.Chart.Panels.Title.CurrentBar;

namespace Mobile.ViewModels.Chart.Services
{
	public interface IPriceFormattingService
	{
		string Format(double price, BarComponent barComponent);
	}
}
