/*
 * Lays out toolbar items in one horizontal row and picks a view for each item view model. Items
 * that are IToolbarMenuViewModel get a ToolbarMenuButtonView, and all others get an
 * IconButtonView, each with the view model as its DataContext.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Views;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.HorizontalIconButtonsView")]
#pragma warning disable SA1516 //Elements should be separated by blank line
    public class HorizontalIconButtonsView : ItemsControl<IToolbarItemViewModel>
    {
        public HorizontalIconButtonsView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override ViewGroup CreateItemsPanel()
        {
            return new LinearLayout(Context)
            {
                Orientation = Orientation.Horizontal,
            };
        }

        protected override View CreateViewByViewModel(IToolbarItemViewModel viewModel)
        {
            // The menu check runs first because a menu view model arriving here is also an item
            // view model, and without the check it would get a plain icon button.
            return TryGetMenuButton(viewModel, out var view) ? view : new IconButtonView(Context) { DataContext = viewModel };
        }

        private bool TryGetMenuButton(IToolbarItemViewModel viewModel, out View view)
        {
            // For a non-menu item this returns false with a null view, so the caller falls back to
            // an icon button.
            if (viewModel is IToolbarMenuViewModel menuViewModel)
            {
                view = new ToolbarMenuButtonView(Context)
                {
                    DataContext = menuViewModel
                };

                return true;
            }

            view = null;
            return false;
        }
    }
}
