/*
 * Builds an MvvmCross fluent binding set for a view and returns it wrapped as IBindingSet, hiding
 * its generic types behind the interface.
 */
using Mobile.Droid.Infrastructure.Views;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    public class BindingSetFactory : IBindingSetFactory
    {
        public IBindingSet Create<TView, TViewModel>(TView view)
            where TView : class, IMvxBindingContextOwner
        {
            return new BindingSetWrapper<TView, TViewModel>(new MvxFluentBindingDescriptionSet<TView, TViewModel>(view));
        }
    }
}
