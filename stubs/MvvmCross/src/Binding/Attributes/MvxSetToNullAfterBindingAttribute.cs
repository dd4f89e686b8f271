// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Binding.Attributes
{
    /// <summary>
    /// A target property with this attribute is set to null when its binding is disposed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class MvxSetToNullAfterBindingAttribute : Attribute
    {
    }
}
