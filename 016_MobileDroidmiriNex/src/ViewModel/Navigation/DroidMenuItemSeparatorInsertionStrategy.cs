/*
 * Android strategy whose property is always true, so menus built with it include separators.
 */
using Mobile.ViewModels.Navigation.Builder;

namespace Mobile.Droid.miriNex.ViewModel.Navigation
{
    public class DroidMenuItemSeparatorInsertionStrategy : IMenuItemSeparatorInsertionStrategy
    {
        public bool ShouldMenuHaveSeparators { get; } = true;
    }
}
