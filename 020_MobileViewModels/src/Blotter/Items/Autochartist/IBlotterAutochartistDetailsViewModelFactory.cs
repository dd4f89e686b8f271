/*
 * Builds the details view model from the domain object, a symbol name and a method name.
 */
using Mobile.Domain.Autochartist;

namespace Mobile.ViewModels.Blotter.Items.Autochartist;

public interface IBlotterAutochartistDetailsViewModelFactory
{
	IBlotterAutochartistDetailsViewModel Create(IAutochartist autochartist, string symbolName, string methodName);
}
