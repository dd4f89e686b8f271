/*
 * Holds a settable flag that marks navigation as locked.
 */
namespace Mobile.ViewModels.Navigation
{
    public interface INavigationState
    {
        bool IsLocked { get; set; }
    }
}
