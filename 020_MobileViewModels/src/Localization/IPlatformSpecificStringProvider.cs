/*
 * Supplies one platform-dependent string, the label for adding or removing symbols.
 */
namespace Mobile.ViewModels.Localization
{
    public interface IPlatformSpecificStringProvider
    {
        string AddOrRemoveSymbols { get; }
    }
}
