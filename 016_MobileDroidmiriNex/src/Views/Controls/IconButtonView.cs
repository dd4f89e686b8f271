/*
 * Binds one toolbar item view model to a button inflated from the ToolbarItem layout. IsVisible
 * shows or collapses the whole view, a click runs the item's Command, and the button background
 * comes from the item's Kind through a converter.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Runtime;
using Android.Widget;
using Mobile.ViewModels.TabToolbarItems;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.IconButtonView")]
    public class IconButtonView : BindableView<IconButtonView, IToolbarItemViewModel>
    {
        public IconButtonView(Context context) : base(context)
        {
        }

        protected override int LayoutId => Resource.Layout.ToolbarItem;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<IconButtonView, IToolbarItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            var button = FindViewById<Button>(Resource.Id.toolbarItem_Button);

            // IsVisible false maps to Gone, so a hidden item takes no room in the toolbar row.
            bindingSet
                .BindVisibility(this, vm => vm.IsVisible, converter: TrueToVisibleFalseToGoneConverter.Instance)
                .BindClick(button, vm => vm.Command)
                .BindBackgroundResourceId(button, vm => vm.Kind, TabToolbarItemKindToImageConverter.Instance);
        }
    }
}
