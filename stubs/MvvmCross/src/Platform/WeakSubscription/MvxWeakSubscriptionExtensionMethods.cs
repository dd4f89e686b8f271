// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;

namespace MvvmCross.Platform.WeakSubscription
{
    /// <summary>
    /// Weak subscriptions (<see cref="MvxWeakEventSubscription{TEventArgs}"/>) to the events bindings listen to.
    /// </summary>
    public static class MvxWeakSubscriptionExtensionMethods
    {
        /// <summary>
        /// Every overload returns the one generic MvxWeakEventSubscription, whereas MvvmCross
        /// returns a dedicated type per source, such as MvxNotifyPropertyChangedEventSubscription.
        /// </summary>
        public static MvxWeakEventSubscription<PropertyChangedEventArgs> WeakSubscribe(this INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> eventHandler)
        {
            return new MvxWeakEventSubscription<PropertyChangedEventArgs>(source, nameof(INotifyPropertyChanged.PropertyChanged), eventHandler);
        }

        public static MvxWeakEventSubscription<NotifyCollectionChangedEventArgs> WeakSubscribe(this INotifyCollectionChanged source, EventHandler<NotifyCollectionChangedEventArgs> eventHandler)
        {
            return new MvxWeakEventSubscription<NotifyCollectionChangedEventArgs>(source, nameof(INotifyCollectionChanged.CollectionChanged), eventHandler);
        }

        public static MvxWeakEventSubscription<EventArgs> WeakSubscribe(this ICommand source, EventHandler eventHandler)
        {
            return new MvxWeakEventSubscription<EventArgs>(source, nameof(ICommand.CanExecuteChanged), eventHandler);
        }

        public static MvxWeakEventSubscription<EventArgs> WeakSubscribe(this object source, string eventName, EventHandler eventHandler)
        {
            return new MvxWeakEventSubscription<EventArgs>(source, eventName, eventHandler);
        }
    }
}
