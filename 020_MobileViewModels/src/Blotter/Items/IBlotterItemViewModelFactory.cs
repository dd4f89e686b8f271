/*
 * Creates the view model for one blotter item.
 */
using Mobile.Domain.Blotter.Events;

namespace Mobile.ViewModels.Blotter.Items;

public interface IBlotterItemViewModelFactory
{
	IBlotterItemViewModel Create(IBlotterItem item);
}
