/*
 * A titled list option that can be marked as disabled.
 */
namespace Mobile.ViewModels.Controls.ListOption
{
    public interface IListOptionViewModel
    {
        string Title { get; }

        bool IsDisabled { get; }
    }
}
