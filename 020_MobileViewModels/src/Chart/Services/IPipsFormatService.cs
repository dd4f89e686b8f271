/*
 * Formats a nullable pips amount using digits info, either with a title or in the form used for
 * targets.
 */
using Common.Domain;

namespace Mobile.ViewModels.Chart.Services
{
	public interface IPipsFormatService
	{
		string FormatPipsWithTitle(DigitsInfo digitsInfo, decimal? pips);
		
		string FormatForTargets(DigitsInfo digitsInfo, decimal? pips);
	}
}
