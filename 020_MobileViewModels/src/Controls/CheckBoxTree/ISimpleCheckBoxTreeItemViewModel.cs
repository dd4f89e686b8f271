/*
 * Leaf check-box tree item with a title, a plain two-state checked flag and a toggle command.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Controls.CheckBoxTree
{
    public interface ISimpleCheckBoxTreeItemViewModel : ICheckBoxTreeItemViewModel
    {
        string Title { get; }

        bool IsChecked { get; }

        IMobileCommand ToggleIsCheckedCommand { get; }
    }
}
