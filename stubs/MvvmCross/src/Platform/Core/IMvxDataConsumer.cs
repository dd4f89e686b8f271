// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Platform.Core
{
    /// <summary>
    /// Something that works on a data context (a binding context, a list item view).
    /// </summary>
    public interface IMvxDataConsumer
    {
        object DataContext { get; set; }
    }
}
