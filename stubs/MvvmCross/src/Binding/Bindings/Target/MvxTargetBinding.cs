// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// Base of the target bindings. The target is held weakly, as a view may go before its
    /// bindings; Dispose(bool) runs with true on Dispose and with false from the finalizer.
    /// </summary>
    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        private readonly WeakReference _target;

        protected MvxTargetBinding(object target)
        {
            _target = new WeakReference(target);
        }

        ~MvxTargetBinding()
        {
            Dispose(false);
        }

        public event EventHandler<MvxTargetChangedEventArgs> ValueChanged;

        public abstract Type TargetType { get; }

        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        protected object Target => _target.Target;

        public abstract void SetValue(object value);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool isDisposing)
        {
        }

        protected virtual void FireValueChanged(object newValue)
        {
            ValueChanged?.Invoke(this, new MvxTargetChangedEventArgs(newValue));
        }
    }
}
