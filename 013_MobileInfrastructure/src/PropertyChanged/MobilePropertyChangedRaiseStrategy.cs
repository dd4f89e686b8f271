/*
 * Raises property-changed events by posting each handler call to the UI thread dispatcher at high
 * priority instead of calling it on the current thread. One shared instance serves the
 * raise-strategy contract. A null handler means nothing is subscribed, so nothing is queued.
 */
using System.ComponentModel;
using System.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.NotifyPropertyChanged;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.PropertyChanged
{
    [Export(InstanceKind.Single, typeof(INotifyPropertyChangedRaiseStrategy))]
    public class MobilePropertyChangedRaiseStrategy : INotifyPropertyChangedRaiseStrategy
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public MobilePropertyChangedRaiseStrategy(IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public void Raise(PropertyChangedEventHandler handler, INotifyPropertyChanged obj,
            PropertyChangedEventArgs args)
        {
            if (handler == null)
            {
                return;
            }

            // The task from ExecuteAsync is discarded, so Raise does not await the handlers and
            // cannot be cancelled.
            _uiThreadDispatcher.ExecuteAsync(() => handler.Invoke(obj, args), DispatcherPriority.High,
                CancellationToken.None);
        }
    }
}
