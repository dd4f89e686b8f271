/*
 * Creates an MvvmCross binding set from a binding-context owner view to a view-model type.
 */
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.Infrastructure.Views
{
    public interface IBindingSetFactory
    {
        IBindingSet Create<TView, TViewModel>(TView view)
            where TView : class, IMvxBindingContextOwner;
    }
}
