/*
 * Hosts a collapsible block of advanced account options: leverage, account arrangement type and a
 * swap-free checkbox. The block is bound to an IAdvancedAccountSettingsViewModel. CreateBindings
 * connects each control to the view model, and tapping the title toggles IsExpanded, which shows
 * or hides the group and swaps the arrow icon. OnLayoutReady sets how each spinner renders its
 * items. Localize fills the static captions from the localized string table.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Common.Domain.Account;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Login;
using MvvmCross.Binding.BindingContext;
using static Mobile.LocalizedStrings.MobileStrings;
using Resource = Mobile.Droid.Resource;

namespace Mobile.Droid.miriNex.Views.Account
{
    /// <summary>
    /// Fixes the Java-side class name, so layout XML can refer to this custom view by that name.
    /// </summary>
    [Register("ctrader.AdvancedAccountSettingsView")]
    public class AdvancedAccountSettingsView : BindableConstraintView<AdvancedAccountSettingsView, IAdvancedAccountSettingsViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.advanced_account_settings;

        /// <summary>
        /// This is the constructor signature Android calls when it inflates the view from a layout
        /// file, so it must stay with this parameter list.
        /// </summary>
        public AdvancedAccountSettingsView([NotNull] Context context, [CanBeNull] IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<AdvancedAccountSettingsView, IAdvancedAccountSettingsViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The account type title and spinner share IsAccountArrangementTypeVisible, so the
            // label never shows without its spinner. IsExpanded drives both the collapsible
            // group's visibility and the arrow drawable: when expanded it shows the up arrow, and
            // when collapsed the down arrow.
            bindingSet.BindSpinner(LeverageSpinner, vm => vm.Leverages, vm => vm.Leverage)
                      .BindVisibility(AccountTypeTitleTextView, vm => vm.IsAccountArrangementTypeVisible)

                      .BindItemsSource(AccountTypeSpinner, vm => vm.AccountArrangements)
                      .BindSelectedItem(AccountTypeSpinner, vm => vm.SelectedAccountArrangementType)
                      .BindVisibility(AccountTypeSpinner, vm => vm.IsAccountArrangementTypeVisible)

                      .BindChecked(SwapFreeCheckbox, vm => vm.IsSwapFree)
                      .BindVisibility(SwapFreeCheckbox, vm => vm.IsSwapFreeEnabled)

                      .BindClick(TitleGroup, vm => vm.ToggleIsExpandedCommand)
                      .BindVisibility(CollapsibleGroup, vm => vm.IsExpanded)
                      .BindDrawableId(ArrowImageView, vm => vm.IsExpanded, isExpanded => isExpanded ? Resource.Drawable.ic_arrow_up : Resource.Drawable.ic_arrow_down);
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // The leverage items are shown as plain text. The account type items are option
            // wrappers, so their item view shows the wrapper's Title rather than the raw
            // AccountArrangementType value.
            LeverageSpinner.Adapter.SetPlainTextItemView();
            AccountTypeSpinner.Adapter.SetPlainTextItemView<IListOptionViewModelWithValue<AccountArrangementType>>(wrapper => wrapper.Title);
        }

        protected override void Localize()
        {
            base.Localize();

            TitleTextView.Text               = AdvancedAccountSettings;
            AccountTypeTitleTextView.Text    = Mobile.LocalizedStrings.MobileStrings.AccountType;
            LeverageTitleTextView.Text       = Leverage;
            SwapFreeCheckbox.Text            = CreateAccountView_ShariahCompliantSwapFree;
        }

        /// <summary>
        /// Each of these expression-bodied properties calls FindViewById on every access; none of
        /// them caches the view.
        /// </summary>
        private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.arrow_img);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.title_textview);

        private TextView AccountTypeTitleTextView => FindViewById<TextView>(Resource.Id.account_type_title_textview);
        private BindableSpinner AccountTypeSpinner => FindViewById<BindableSpinner>(Resource.Id.account_type_spinner);

        private TextView LeverageTitleTextView => FindViewById<TextView>(Resource.Id.leverage_title_textview);
        private BindableSpinner LeverageSpinner => FindViewById<BindableSpinner>(Resource.Id.leverage_spinner);

        private CheckBox SwapFreeCheckbox => FindViewById<CheckBox>(Resource.Id.swap_free_checkbox);

        private LinearLayout CollapsibleGroup => FindViewById<LinearLayout>(Resource.Id.collapsible_group);
        private FrameLayout TitleGroup => FindViewById<FrameLayout>(Resource.Id.title_group);
    }
}
