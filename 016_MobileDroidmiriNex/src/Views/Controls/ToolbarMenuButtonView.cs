/*
 * A toolbar button that opens a drop-down menu of toolbar items. The button's background comes
 * from the menu's Kind, its visibility from IsVisible, and the adapter's items from MenuItems. On
 * each layout attach a new ListPopupWindow is built and anchored to this view. The button click
 * shows the popup, and an item click reported by the adapter closes it. Detaching dismisses the
 * popup and unhooks both handlers.
 */
using System;
using Android.Content;
using Android.Util;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Platform;
using Android.Widget;
using AndroidX.Core.Content;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class ToolbarMenuButtonView : BindableView<ToolbarMenuButtonView, IToolbarMenuViewModel>
    {
        private readonly ToolbarMenuPopupViewAdapter _adapter;
        /// <summary>
        /// Replaced by SetupPopup on every layout attach, so it is null until the first attach.
        /// </summary>
        private ListPopupWindow _listPopupWindow;

        protected override int LayoutId
            => Resource.Layout.ToolbarItem;

        public ToolbarMenuButtonView(Context context)
            : base(context)
        {
            _adapter = new ToolbarMenuPopupViewAdapter(context)
            {
                ItemTemplateId = Resource.Layout.ToolbarMenuItem,
            };

            // Menu rows are built by ToolbarMenuItemView.CreateAndInitialize instead of the
            // adapter's default. This creator path is where the adapter hooks the row clicks that
            // run item commands.
            _adapter.SetDropdownItemViewCreator(ToolbarMenuItemView.CreateAndInitialize);
        }

        private Button Button
            => FindViewById<Button>(Resource.Id.toolbarItem_Button);

        private void ClosePopupIfShown()
        {
            if (!_listPopupWindow.IsShowing)
            {
                return;
            }
            _listPopupWindow.Dismiss();
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();
            SetupPopup();
            Button.Click += OnClick;
            _adapter.ItemClicked += ClosePopupIfShown;
        }

        private void OnClick(object sender, EventArgs e)
        {
            // Ignores clicks while the control is disabled or while the popup is already open, so
            // Show is not called twice.
            if (!Enabled || _listPopupWindow.IsShowing)
            {
                return;
            }

            _listPopupWindow.Show();
            SetListPopupWindowTopPadding();
        }

        private void SetListPopupWindowTopPadding()
        {
            // The list view exists only after Show, so the 4 dp top padding is set afterwards, and
            // PostShow is called to refresh the popup's layout.
            _listPopupWindow.ListView.SetPaddingRelative(0, IntExtensions.DpToPx(4), 0, 0);
            _listPopupWindow.PostShow();
        }

        private void SetupPopup()
        {
            // Measure(0, 0) passes unspecified specs, so MeasuredWidth holds the view's natural
            // width. The popup is shifted left by that width below.
            Measure(0, 0);
            
            _listPopupWindow = new ListPopupWindow(Context)
            {
                AnchorView = this,
                Modal = true,
                Width = 256.DpToPx(),
                HorizontalOffset = -MeasuredWidth,
                VerticalOffset = -30.DpToPx(),
            };

            _listPopupWindow.SetAdapter(_adapter);
            
            _listPopupWindow.SetBackgroundDrawable(
                ContextCompat.GetDrawable(Context, Resource.Drawable.popup_menu_shape_background));
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            base.OnLayoutDetachedFromWindow();
            _listPopupWindow.Dismiss();
            Button.Click -= OnClick;
            _adapter.ItemClicked -= ClosePopupIfShown;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ToolbarMenuButtonView, IToolbarMenuViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.Bind(this)
                .For(menuItem => menuItem.Visibility)
                .To(vm => vm.IsVisible)
                .WithConversion(TrueToVisibleFalseToGoneConverter.Instance)
                .OneWay();

            bindingSet
                .BindProperty(_adapter, v => v.ItemsSource, vm => vm.MenuItems, bindMode: MvvmCross.Binding.MvxBindingMode.Default);

            bindingSet
                .BindBackgroundResourceId(Button, vm => vm.Kind, TabToolbarItemKindToImageConverter.Instance);
        }
    }
}
