// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
namespace MvvmCross.DroidX.RecyclerView
{
    /// <summary>
    /// Only keeps this namespace: a file of the app names it in a using line but calls nothing in it.
    /// </summary>
    internal static class NamespaceAnchor
    {
    }
}
