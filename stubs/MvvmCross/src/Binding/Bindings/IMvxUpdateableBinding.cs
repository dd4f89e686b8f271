// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Binding.Bindings
{
    /// <summary>
    /// A binding whose source is the data context it is given.
    /// </summary>
    public interface IMvxUpdateableBinding : IMvxBinding
    {
        object DataContext { get; set; }
    }
}
