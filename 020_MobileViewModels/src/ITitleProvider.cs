/*
 * Read-only title; changes to it are announced through property change notification.
 */
using System.ComponentModel;

namespace Mobile.ViewModels
{
    public interface ITitleProvider : INotifyPropertyChanged
    {
        string Title { get; }
    }
}
