/*
 * Builds the array of checkbox tree groups for a mutable filter.
 */
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Blotter.Filter;

public interface IFilterGroupViewModelCollectionFactory
{
	ICheckBoxTreeGroupViewModel[] CreateGroups(IMutableFilter mutableFilter);
}
