/*
 * Recycler view holder for a menu entry. It binds the whole row's click to the item command, the
 * title text, the main icon, an optional extra icon and an error indicator. Child views are looked
 * up by id each time the properties are read, so the bindings target whatever views ItemView
 * currently contains.
 */
using Android.Views;
using Android.Widget;

using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.Navigation.Items;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class MenuItemRecyclerViewHolder : BaseRecyclerViewHolder<IMenuItemViewModelBase>
    {
        public MenuItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IMenuItemViewModelBase>, IMenuItemViewModelBase> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The click is bound without following the command's CanExecute changes, as the
            // extension name states.
            bindingSet.BindClickWithoutCanExecuteSubscription(ItemView, vm => vm.Command);
            bindingSet.BindText(TitleView, vm => vm.Title);
            // The icon enum is turned into a drawable resource id by the converter, not by the
            // view.
            bindingSet.BindImageResourceFromId(IconImageView, vm => vm.MenuIconType, MenuIconTypeToResourceIdConverter.Instance);
            // Only Refresh maps to a drawable. Every other case, including null, yields 0.
            bindingSet.BindDrawableId(AdditionalImageView, vm => vm.MenuAdditionalIconType,
                                      additionalIconType => additionalIconType.HasValue && additionalIconType.Value == MenuAdditionalIconType.Refresh
                                          ? Resource.Drawable.Resource_RefreshIconForMenu
                                          : 0);
            // Visibility follows HasValue alone. A null type hides the extra icon and any value
            // shows it.
            bindingSet.BindVisibility(AdditionalImageView, vm => vm.MenuAdditionalIconType, additionalIconType => additionalIconType.HasValue);

            // The error indicator is shown when the item reports HasAccent.
            bindingSet.BindVisibility(ErrorIndicatorView, vm => vm.HasAccent);
        }

        private TextView TitleView => ItemView.FindViewById<TextView>(Resource.Id.menu_item_title_textview);

        private View ErrorIndicatorView => ItemView.FindViewById(Resource.Id.menu_error_imageview);

        private ImageView IconImageView => ItemView.FindViewById<ImageView>(Resource.Id.menu_item_icon_imageview);

        private ImageView AdditionalImageView => ItemView.FindViewById<ImageView>(Resource.Id.menu_item_additional_icon);
    }
}
