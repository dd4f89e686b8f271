/*
 * Owns the ordered back stack as an observable collection and exposes it through a read-only
 * wrapper. Both mutations assert the main thread and log before adding or removing an item.
 */
using System.Collections.ObjectModel;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.ViewModels.Navigation
{
    public class MainThreadBackStack : IMainThreadBackStack
    {
        private readonly ObservableCollection<IBackStackItem> _backStack;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MainThreadBackStack));

        public MainThreadBackStack()
        {
            _backStack = new ObservableCollection<IBackStackItem>();
            // The wrapper reflects the inner collection and forwards its change events.
            // Subscribers therefore see every push and delete without being able to modify the
            // stack.
            BackStack = new ReadOnlyObservableCollection<IBackStackItem>(_backStack);
        }

        public void Delete(IBackStackItem backStackItem)
        {
            ThreadAssert.IsMain();

            _logger.Info($"Delete {backStackItem.ViewModelType.Name}, backStackItem.HashCode: {backStackItem.GetHashCode()}");

            // `Remove` on an item that is not present does nothing.
            _backStack.Remove(backStackItem);
        }

        public void Push(IBackStackItem backStackItem)
        {
            ThreadAssert.IsMain();

            _logger.Info($"Push {backStackItem.ViewModelType.Name}, backStackItem.HashCode: {backStackItem.GetHashCode()}");

            // Appends to the end, so the last element is the top of the stack.
            _backStack.Add(backStackItem);
        }

        public ReadOnlyObservableCollection<IBackStackItem> BackStack { get; }
    }
}
