/*
 * Wraps one filter option as a checkbox tree item.
 */
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Blotter.Filter.Options;

public interface IBlotterFilterOptionViewModelFactory
{
	ICheckBoxTreeItemViewModel Create(IFilterOption filterOption);
}
