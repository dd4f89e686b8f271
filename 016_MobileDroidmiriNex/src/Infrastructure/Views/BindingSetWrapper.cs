/*
 * Exposes a typed MvvmCross fluent binding set through IBindingSet. BindingSet is where bindings
 * are added, and Apply forwards to the set's own Apply.
 */
using Mobile.Droid.Infrastructure.Views;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    public class BindingSetWrapper<TView, TViewModel> : IBindingSet where TView : class, IMvxBindingContextOwner
    {
        public BindingSetWrapper(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            BindingSet = bindingSet;
        }

        public MvxFluentBindingDescriptionSet<TView, TViewModel> BindingSet { get; }

        public void Apply()
        {
            BindingSet.Apply();
        }
    }
}
