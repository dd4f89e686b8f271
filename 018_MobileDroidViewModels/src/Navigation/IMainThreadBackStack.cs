/*
 * Main-thread back stack: items are pushed and deleted through methods and read through a
 * read-only observable collection.
 */
using System.Collections.ObjectModel;
using Mobile.ViewModels;

namespace Mobile.Droid.ViewModels.Navigation
{
    public interface IMainThreadBackStack
    {
        void Push(IBackStackItem viewModel);

        ReadOnlyObservableCollection<IBackStackItem> BackStack { get; }

        void Delete(IBackStackItem viewModel);
    }
}
