// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }
}
