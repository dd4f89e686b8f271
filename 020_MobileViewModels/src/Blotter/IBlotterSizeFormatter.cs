/*
 * Formats a blotter size as a quantity string.
 */
using Mobile.Domain.Blotter.Events;

namespace Mobile.ViewModels.Blotter;

public interface IBlotterSizeFormatter
{
	string FormatAsQuantityString(IBlotterSize blotterSize);
}
