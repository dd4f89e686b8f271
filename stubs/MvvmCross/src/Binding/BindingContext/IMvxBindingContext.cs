// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using MvvmCross.Binding.Bindings;
using MvvmCross.Platform.Core;

namespace MvvmCross.Binding.BindingContext
{
    /// <summary>
    /// What a view binds its controls through: it holds the view's data context and the bindings
    /// made against it, and hands a new data context to each of them.
    /// </summary>
    public interface IMvxBindingContext : IMvxDataConsumer
    {
        event EventHandler DataContextChanged;

        void RegisterBinding(object target, IMvxUpdateableBinding binding);

        void ClearAllBindings();
    }
}
