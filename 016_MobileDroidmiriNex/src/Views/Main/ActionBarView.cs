/*
 * An Android toolbar view that inflates its layout from a resource and binds its child views to an
 * action bar view model. The model's TitleViewType decides what the title area shows. The account
 * combo box, plain text title, symbol combo box and two connection texts each appear when
 * TitleViewType matches the value paired with them, and a progress bar appears for either
 * connection state. Both combo boxes get item view factories on their adapters and are then bound
 * to a collection and a current selection. Child views are not cached; each property looks its
 * view up by id whenever it is read.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Account.ManageAccounts;
using Mobile.Droid.miriNex.Views.ActionBar;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.ActionBar;
using Mobile.ViewModels.Main;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Main
{
    [Register("ctrader.ActionBarView")]
    public class ActionBarView : BindableConstraintView<ActionBarView, IActionBarViewModel>
    {
        public ActionBarView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Layout resource that holds every id looked up below.
        /// </summary>
        protected override int LayoutId { get; } = Resource.Layout.v_action_bar;

        public override InflatePriority InflatePriority => InflatePriority.Low;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ActionBarView, IActionBarViewModel> bindingSet)
        {
            // Five of these visibility bindings use the same converter, each with its own
            // TitleViewType as the parameter. The progress bar instead uses an inline predicate,
            // so it shows for both Connecting and WaitingForNetwork.
            bindingSet.BindVisibility(TraderAccountsList, model => model.TitleViewType, TitleViewTypeToVisibilityConverter.Instance, TitleViewType.AccountSelector)
                .BindVisibility(PlainTextTitle, model => model.TitleViewType, TitleViewTypeToVisibilityConverter.Instance, TitleViewType.PlainText)
                .BindVisibility(SymbolSelectorList, model => model.TitleViewType, TitleViewTypeToVisibilityConverter.Instance, TitleViewType.SymbolSelector)
                .BindVisibility(ConnectingHeaderText, model => model.TitleViewType, TitleViewTypeToVisibilityConverter.Instance, TitleViewType.ConnectionNotificationConnecting)
                .BindVisibility(WaitingForNetworkHeaderText, model => model.TitleViewType, TitleViewTypeToVisibilityConverter.Instance, TitleViewType.ConnectionNotificationWaitingForNetwork)
                .BindVisibility(
                    ConnectivityProgressBar,
                    model => model.TitleViewType,
                    viewType => viewType == TitleViewType.ConnectionNotificationConnecting || viewType == TitleViewType.ConnectionNotificationWaitingForNetwork)
                .BindText(PlainTextTitle, model => model.PlainTitle);

            // The dropdown rows and the collapsed selected item use separate CreateAndInitialize
            // factories.
            TraderAccountsList.Adapter
                .SetDropdownItemViewCreator(LinkedAccountItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(LinkedAccountHeaderView.CreateAndInitialize);
            // Binds the account list to Accounts and two-way selection to CurrentAccount, both
            // reached through the nested selector view model.
            bindingSet.BindComboBox(
                TraderAccountsList,
                vm => vm.TraderAccountsSelectorViewModel.Accounts,
                vm => vm.TraderAccountsSelectorViewModel.CurrentAccount);

            SymbolSelectorList.Adapter
                .SetDropdownItemViewCreator(SymbolSelectorComboboxItemView.CreateAndInitialize)
                .SetSelectedItemViewCreator(SymbolSelectorComboboxHeaderView.CreateAndInitialize);
            // Binds the same way as the account list, to Symbols and SelectedSymbol.
            bindingSet.BindComboBox(
                SymbolSelectorList,
                vm => vm.SymbolSelectorViewModel.Symbols,
                vm => vm.SymbolSelectorViewModel.SelectedSymbol);

            var topRightButtonsView = FindViewById<HorizontalIconButtonsView>(Resource.Id.v_top_right_buttons);
            // The buttons' ItemsSource follows the top-right buttons model's UI-thread collection.
            bindingSet.Bind(topRightButtonsView).For(v => v.ItemsSource).To(vm => vm.TopRightButtonsViewModel.TabToolbarItemViewModelUIThreadCollection);
        }

        protected override void Localize()
        {
            // The base localization runs before the connection texts are set.
            base.Localize();

            // These strings are set once in code rather than bound, so the view model cannot
            // change them.
            WaitingForNetworkHeaderText.Text = LocalizedStrings.MobileStrings.NoConnectionView_WaitingForNetwork;
            ConnectingHeaderText.Text = LocalizedStrings.MobileStrings.NoConnectionView_Connecting;
        }

        /// <summary>
        /// Each read calls FindViewById again, and CreateBindings reads these properties several
        /// times.
        /// </summary>
        private ComboBox SymbolSelectorList => FindViewById<ComboBox>(Resource.Id.v_symbol_selector_list);

        private ComboBox TraderAccountsList => FindViewById<ComboBox>(Resource.Id.v_accounts_list);

        private TextView ConnectingHeaderText => FindViewById<TextView>(Resource.Id.v_header_text_connecting);

        private TextView WaitingForNetworkHeaderText => FindViewById<TextView>(Resource.Id.v_header_text_waiting_for_network);

        private HorizontalIconButtonsView TopRightButtonsView => FindViewById<HorizontalIconButtonsView>(Resource.Id.v_top_right_buttons);

        private TextView PlainTextTitle => FindViewById<TextView>(Resource.Id.v_toolbar_title);

        private ProgressBar ConnectivityProgressBar => FindViewById<ProgressBar>(Resource.Id.v_progress_connecting);
    }
}
