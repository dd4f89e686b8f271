/*
 * Builds the checkbox tree group of trading accounts for a filter.
 */
using Mobile.ViewModels.Controls.CheckBoxTree;

namespace Mobile.ViewModels.Blotter.Filter;

public interface ITradingAccountsFilterGroupFactory
{
	ICheckBoxTreeGroupViewModel Create(IMutableFilter filter);
}
