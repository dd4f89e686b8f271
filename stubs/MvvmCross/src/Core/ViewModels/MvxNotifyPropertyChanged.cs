// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace MvvmCross.Core.ViewModels
{
    /// <summary>
    /// Base of the view models: raises PropertyChanged for a property named by a string, by an
    /// expression such as <c>() => Title</c>, or for all properties. As MvvmCross does by default
    /// (AlwaysRaiseInpcOnUserInterfaceThread), once a platform setup gave its view dispatcher the
    /// change is raised on the UI thread (at once when already there); before that, on the calling thread.
    /// </summary>
    public abstract class MvxNotifyPropertyChanged : IMvxNotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            RaisePropertyChanged(GetPropertyName(property));
        }

        /// <summary>
        /// The one place a single property's change goes through, so subclasses can follow it.
        /// </summary>
        public virtual void RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            RaiseOnUserInterfaceThread(changedArgs);
        }

        /// <summary>
        /// An empty property name tells subscribers that every property may have changed. It is
        /// raised directly, not through <see cref="RaisePropertyChanged(PropertyChangedEventArgs)"/>,
        /// so an override of both sees the change once.
        /// </summary>
        public virtual void RaiseAllPropertiesChanged()
        {
            RaiseOnUserInterfaceThread(new PropertyChangedEventArgs(string.Empty));
        }

        private void RaiseOnUserInterfaceThread(PropertyChangedEventArgs changedArgs)
        {
            var dispatcher = MvvmCross.Core.Platform.MvxSetup.ViewDispatcher;
            if (dispatcher == null)
            {
                PropertyChanged?.Invoke(this, changedArgs);
                return;
            }

            dispatcher.RequestMainThreadAction(() => PropertyChanged?.Invoke(this, changedArgs));
        }

        /// <summary>
        /// Stores the value and raises the change only when it differs from the stored one.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        private static string GetPropertyName<T>(Expression<Func<T>> property)
        {
            if (property?.Body is MemberExpression member)
            {
                return member.Member.Name;
            }

            throw new ArgumentException("The expression must name a property, as in () => Title.", nameof(property));
        }
    }
}
