// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.Platform.Attributes
{
    /// <summary>
    /// Only keeps this namespace in the assembly: files of the Mobile parts name it in a using
    /// line but call nothing in it.
    /// </summary>
    internal static class NamespaceAnchor
    {
    }
}
