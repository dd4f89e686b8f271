/*
 * Chooses recycler item types for the menu list. MenuSeparatorViewModel items become dividers and
 * everything else becomes a menu item. Each view type id maps to a layout and a holder factory.
 * Type ids 1 and 2 must match across all four methods, and any other id throws
 * ArgumentOutOfRangeException.
 */
using System;

using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Navigation.Items;

using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class MenuItemTemplateSelector : IExtendedTemplateSelector
    {
        private const int MenuItemViewModelItem = 1;
        private const int MenuDividerViewModelItem = 2;

        /// <summary>
        /// Anything that is not a separator, including null, is treated as a regular menu item.
        /// </summary>
        public int GetItemViewType(object item)
        {
            if (item is MenuSeparatorViewModel) 
                return MenuDividerViewModelItem;

            return MenuItemViewModelItem;
        }

        public int GetItemLayoutId(int viewTypeId)
        {
            switch (viewTypeId)
            {
                case MenuItemViewModelItem:
                    // Menu items use the layout with an arrow, which holds the title, icon, extra
                    // icon and error views that MenuItemRecyclerViewHolder looks up.
                    return Resource.Layout.X_Section_Menu_Item_With_Arrow;
                case MenuDividerViewModelItem: 
                    return Resource.Layout.X_Section_Menu_Divider;
                default: 
                    throw new ArgumentOutOfRangeException();
            }
        }

        public Func<Android.Views.View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case MenuItemViewModelItem: 
                    return CreateMenuItemHolder;
                case MenuDividerViewModelItem: 
                    return CreateDividerViewHolder;
                default: 
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Only regular menu items are clickable; divider rows are not.
        /// </summary>
        public bool IsClickable(int viewType)
        {
            return viewType == MenuItemViewModelItem;
        }

        private static MvxRecyclerViewHolder CreateDividerViewHolder(Android.Views.View view, IMvxAndroidBindingContext ctx)
        {
            return new MenuDividerRecyclerViewHolder(view, ctx);
        }

        private static MvxRecyclerViewHolder CreateMenuItemHolder(Android.Views.View view, IMvxAndroidBindingContext ctx)
        {
            return new MenuItemRecyclerViewHolder(view, ctx);
        }
    }
}
