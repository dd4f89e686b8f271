/*
 * Supplies a single flag that tells whether a menu should have separators.
 */
namespace Mobile.ViewModels.Navigation.Builder
{
    public interface IMenuItemSeparatorInsertionStrategy
    {
        bool ShouldMenuHaveSeparators { get; }
    }
}
