/*
 * A simple check-box tree item that also carries a description string.
 */
namespace Mobile.ViewModels.Controls.CheckBoxTree
{
    public interface IDetailsCheckBoxTreeItemViewModel : ISimpleCheckBoxTreeItemViewModel
    {
        string Description { get; }
    }
}
