using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// The app's binding context, which can stop announcing data context changes.
    /// </summary>
    public interface IBindingContext : IMvxBindingContext
    {
        bool RaiseOnDataContextChange { get; set; }
    }
}
