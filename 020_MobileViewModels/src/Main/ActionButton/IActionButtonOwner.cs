/*
 * An owner that exposes its current action button command and raises property-change
 * notifications.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Main.ActionButton
{
    public interface IActionButtonOwner : INotifyPropertyChanged
    {
        ActionButtonCommand ActionButtonCommand { get; }
    }
}
