// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Binding.BindingContext
{
    /// <summary>
    /// What a view binds its controls through. The parts here only test for the app's own kind
    /// of binding context, so this stand-in names no members.
    /// </summary>
    public interface IMvxBindingContext
    {
    }
}
