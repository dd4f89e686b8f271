/*
 * Null-safe raising helpers for delegates and events. Each plain Raise overload invokes its
 * delegate only when the delegate is not null, so callers need no null check of their own. The
 * PropertyChanged overloads build or take PropertyChangedEventArgs and hand every raise to the
 * shared NotifyPropertyChangedRaiseStrategy.Instance. The two- to four-argument forms call the
 * single-argument form once per argument, in order. DebuggerStepThrough on each method makes the
 * debugger step over these wrappers and into the handlers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Core.Framework.Extension.NotifyPropertyChanged;

namespace Core.Framework.Extension.Extensions {
    public static class EventExtensions {
        [DebuggerStepThrough]
        public static void Raise<T>(this EventHandler<T> action, object sender, T eventArgs) where T : EventArgs {
            // The delegate arrives as a parameter, so the null check and the call see the same
            // invocation list even if the event is unsubscribed in between.
            if (action != null) {
                action(sender, eventArgs);
            }
        }

        [DebuggerStepThrough]
        public static void Raise(this EventHandler action, object sender = null) {
            if (action != null) {
                // Handlers receive the shared EventArgs.Empty, and sender is null when the caller
                // omits it.
                action(sender, EventArgs.Empty);
            }
        }

        [DebuggerStepThrough]
        public static void Raise(this Action action) {
            if (action != null) {
                action();
            }
        }

        [DebuggerStepThrough]
        public static void Raise<T>(this Action<T> action, T argument) {
            if (action != null) {
                action(argument);
            }
        }

        [DebuggerStepThrough]
        public static void Raise<T1, T2>(this Action<T1, T2> action, T1 argument1, T2 argument2) {
            if (action != null) {
                action(argument1, argument2);
            }
        }

        [DebuggerStepThrough]
        public static void Raise<T1, T2, T3>(this Action<T1, T2, T3> action, T1 argument1, T2 argument2,
            T3 argument3) {
            if (action != null) {
                action(argument1, argument2, argument3);
            }
        }

        [DebuggerStepThrough]
        public static void Raise(this PropertyChangedEventHandler action, INotifyPropertyChanged sender, string propertyName) {
            // A new PropertyChangedEventArgs is made from the given name on each call.
            NotifyPropertyChangedRaiseStrategy.Instance.Raise(action, sender, new PropertyChangedEventArgs(propertyName));
        }

        [DebuggerStepThrough]
        public static void RaiseAllPropertiesChanged(this PropertyChangedEventHandler action, INotifyPropertyChanged sender) {
            // A null property name is the common signal that all properties of the sender changed.
            NotifyPropertyChangedRaiseStrategy.Instance.Raise(action, sender, new PropertyChangedEventArgs(null));
        }

        [DebuggerStepThrough]
        public static void Raise(this PropertyChangedEventHandler action, INotifyPropertyChanged sender,
            PropertyChangedEventArgs propertyChangedEventArgs) {
            NotifyPropertyChangedRaiseStrategy.Instance.Raise(action, sender, propertyChangedEventArgs);
        }

        [DebuggerStepThrough]
        public static void Raise(this PropertyChangedEventHandler action, INotifyPropertyChanged sender, PropertyChangedEventArgs args1, PropertyChangedEventArgs args2) {
            // Each argument set is raised separately through the strategy, so handlers see args1
            // before args2.
            action.Raise(sender, args1);
            action.Raise(sender, args2);
        }

        [DebuggerStepThrough]
        public static void Raise(this PropertyChangedEventHandler action, INotifyPropertyChanged sender, PropertyChangedEventArgs args1, PropertyChangedEventArgs args2, PropertyChangedEventArgs args3) {
            action.Raise(sender, args1);
            action.Raise(sender, args2);
            action.Raise(sender, args3);
        }

        [DebuggerStepThrough]
        public static void Raise(this PropertyChangedEventHandler action, INotifyPropertyChanged sender, PropertyChangedEventArgs args1, PropertyChangedEventArgs args2, PropertyChangedEventArgs args3, PropertyChangedEventArgs args4) {
            action.Raise(sender, args1);
            action.Raise(sender, args2);
            action.Raise(sender, args3);
            action.Raise(sender, args4);
        }
    }
}
