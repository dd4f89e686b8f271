using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// A view bound to a view model of type TViewModel through its binding context.
    /// </summary>
    public interface IBindable<TViewModel> : IMvxBindingContextOwner
        where TViewModel : class
    {
        TViewModel DataContext { get; set; }

        /// <summary>
        /// Declares the view's bindings on the set; the caller applies it.
        /// </summary>
        void CreateBindings(IBindingSet bindingSet);

        /// <summary>
        /// Fills the view straight from the view model before the bindings exist; true when no
        /// bindings are needed.
        /// </summary>
        bool Prebind(TViewModel viewModel);
    }
}
