using System.ComponentModel;
using Core.Framework.Extension.NotifyPropertyChanged;

namespace Common.ViewModels.NotifyPropertyChanged
{
    /// <summary>
    ///     Implement the INotifyPropertyChanged interface and have helper methods for raising property events
    /// </summary>
    public class NotificationObject : ViewModels.Threading.IViewModelWithRaisePropertyChanged, INotifyPropertyChanged
    {
        /// <summary>
        /// Lets subclasses skip building event arguments or doing costly work when nothing is
        /// listening.
        /// </summary>
        protected bool HasSubscribers
        {
            get { return PropertyChanged != null; }
        }

        /// <summary>
        ///     Raised when a property on this object has a new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The interface calls are routed to the protected virtual method, so a subclass override
        /// also applies to raises made through the interface.
        /// </summary>
        void Threading.IViewModelWithRaisePropertyChanged.RaisePropertyChanged(PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(e);
        }

        void Threading.IViewModelWithRaisePropertyChanged.RaisePropertyChanged(string propertyName)
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        ///     Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="e">The PropertyChangedEventArgs to be used when firing the event.</param>
        protected virtual void RaisePropertyChanged(PropertyChangedEventArgs e)
        {
            // Every raise in this class ends here. Invocation is left to the shared strategy, so a
            // subclass that overrides this changes all of them.
            NotifyPropertyChangedRaiseStrategy.Instance.Raise(PropertyChanged, this, e);
        }

        /// <summary>
        ///     Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="e1">The first PropertyChangedEventArgs to be used when firing the event.</param>
        /// <param name="e2">The second PropertyChangedEventArgs to be used when firing the event.</param>
        protected void RaisePropertyChanged(PropertyChangedEventArgs e1, PropertyChangedEventArgs e2)
        {
            // Each argument is raised as its own event, in argument order, and each one goes
            // through the virtual single-event method. Listeners may rely on this order.
            RaisePropertyChanged(e1);
            RaisePropertyChanged(e2);
        }

        /// <summary>
        ///     Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="e1">The first PropertyChangedEventArgs to be used when firing the event.</param>
        /// <param name="e2">The second PropertyChangedEventArgs to be used when firing the event.</param>
        /// <param name="e3">The 3rd PropertyChangedEventArgs to be used when firing the event.</param>
        protected void RaisePropertyChanged(PropertyChangedEventArgs e1, PropertyChangedEventArgs e2, PropertyChangedEventArgs e3)
        {
            // Raised one at a time in argument order, the same as the two-argument form.
            RaisePropertyChanged(e1);
            RaisePropertyChanged(e2);
            RaisePropertyChanged(e3);
        }

        /// <summary>
        ///     Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="e1">The first PropertyChangedEventArgs to be used when firing the event.</param>
        /// <param name="e2">The second PropertyChangedEventArgs to be used when firing the event.</param>
        /// <param name="e3">The 3rd PropertyChangedEventArgs to be used when firing the event.</param>
        /// <param name="e4">The 4th PropertyChangedEventArgs to be used when firing the event.</param>
        protected void RaisePropertyChanged(PropertyChangedEventArgs e1, PropertyChangedEventArgs e2, PropertyChangedEventArgs e3, PropertyChangedEventArgs e4)
        {
            // Raised one at a time in argument order, the same as the two-argument form.
            RaisePropertyChanged(e1);
            RaisePropertyChanged(e2);
            RaisePropertyChanged(e3);
            RaisePropertyChanged(e4);
        }

        /// <summary>
        ///     Raises this object's PropertyChanged event.
        /// </summary>
        /// <param name="e1">The first PropertyChangedEventArgs to be used when firing the event.</param>
        /// <param name="e2">The second PropertyChangedEventArgs to be used when firing the event.</param>
        /// <param name="e3">The 3rd PropertyChangedEventArgs to be used when firing the event.</param>
        /// <param name="e4">The 4th PropertyChangedEventArgs to be used when firing the event.</param>
        /// <param name="e5">The 5th PropertyChangedEventArgs to be used when firing the event.</param>
        protected void RaisePropertyChanged(PropertyChangedEventArgs e1, PropertyChangedEventArgs e2, PropertyChangedEventArgs e3, PropertyChangedEventArgs e4, PropertyChangedEventArgs e5)
        {
            // Raised one at a time in argument order, the same as the two-argument form.
            RaisePropertyChanged(e1);
            RaisePropertyChanged(e2);
            RaisePropertyChanged(e3);
            RaisePropertyChanged(e4);
            RaisePropertyChanged(e5);
        }

        /// <summary>
        /// Virtual so a subclass can extend a full refresh. It still goes through the single-event
        /// path, so overrides of that path also see it.
        /// </summary>
        protected virtual void RaiseAllPropertiesChanged()
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>
        /// A convenience form that wraps the name and uses the same virtual path as the
        /// argument-based raise.
        /// </summary>
        protected virtual void RaisePropertyChanged(string propertyName)
        {
            RaisePropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises for the property named by the expression, e.g. () => Name.
        /// </summary>
        protected void RaisePropertyChanged<T>(System.Linq.Expressions.Expression<System.Func<T>> propertyExpression)
        {
            RaisePropertyChanged(((System.Linq.Expressions.MemberExpression)propertyExpression.Body).Member.Name);
        }
    }
}
