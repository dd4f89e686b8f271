/*
 * Builds one checkbox tree group from a title and any number of filter options.
 */
using Mobile.ViewModels.Blotter.Filter.Options;
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Blotter.Filter;

public interface IFilterGroupViewModelFactory
{
	ICheckBoxTreeGroupViewModel Create(string title, params IFilterOption[] options);
}
