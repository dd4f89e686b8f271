/*
 * Disposable back stack entry holding an id, a view model type, the view model, and a creation
 * event.
 */
using System;
using Mobile.ViewModels;

namespace Mobile.Droid.ViewModels.Navigation
{
    public interface IBackStackItem : IDisposable
    {
        string Id { get; }
        INavigatableViewModel ViewModel { get; }
        Type ViewModelType { get; }
        event Action ViewModelCreated;
    }
}
