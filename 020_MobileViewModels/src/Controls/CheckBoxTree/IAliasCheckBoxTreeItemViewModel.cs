/*
 * A simple check-box tree item with an extra OpenSymbolAliasesCommand.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Controls.CheckBoxTree
{
    public interface IAliasCheckBoxTreeItemViewModel : ISimpleCheckBoxTreeItemViewModel
    {
        IMobileCommand OpenSymbolAliasesCommand { get; }
    }
}
