/*
 * Recycler view holder for menu separator items, with no bindings of its own.
 */
using Android.Views;

using Mobile.ViewModels.Navigation.Items;

using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class MenuDividerRecyclerViewHolder : BaseRecyclerViewHolder<MenuSeparatorViewModel>
    {
        public MenuDividerRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }
    }
}
