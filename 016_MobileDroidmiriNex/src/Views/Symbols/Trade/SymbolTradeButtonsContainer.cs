/*
 * Hosts two alternative sets of trade buttons, a quick-trade set and a regular set, and shows one
 * or the other depending on the view model's IsQuickTradeEnabled flag. Prebind passes each child
 * its view model and sets both visibilities directly. CreateBindings then binds the same values so
 * they follow later view model changes. The two child views are found once and cached in fields.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Symbols.Trade;
namespace Mobile.Droid.miriNex.Views.Symbols.Trade
{
    /// <summary>
    /// The Register name is the Java class name under which layouts can reference this view.
    /// </summary>
    [Register("ctrader.SymbolTradeButtonsContainer")]
    public class SymbolTradeButtonsContainer : BindableView<SymbolTradeButtonsContainer, ISymbolTradeViewModel>
    {
        private SymbolTradeViewQuickTradeButtonsContentView _quickTradeButtons;
        private SymbolTradeViewRegularTradeButtonsContentView _regularButtons;

        [UsedImplicitly]
        public SymbolTradeButtonsContainer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Used when the view is inflated from a layout with XML attributes.
        /// </summary>
        public SymbolTradeButtonsContainer(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.layout_symbol_trade_buttons_container;

        private SymbolTradeViewQuickTradeButtonsContentView QuickTradeButtons => _quickTradeButtons ?? (_quickTradeButtons = FindViewById<SymbolTradeViewQuickTradeButtonsContentView>(Resource.Id.SymbolQuickTradeButtons));
        private SymbolTradeViewRegularTradeButtonsContentView RegularButtons => _regularButtons ?? (_regularButtons = FindViewById<SymbolTradeViewRegularTradeButtonsContentView>(Resource.Id.SymbolRegularTradeButtons));

        public override bool Prebind(ISymbolTradeViewModel viewModel)
        {
            base.Prebind(viewModel);

            QuickTradeButtons.DataContext = viewModel.QuickTradeViewModel;
            // The two visibilities come from the same flag, one plain and one inverted, so turning
            // IsQuickTradeEnabled on shows the quick set and hides the regular set, and turning it
            // off swaps them.
            QuickTradeButtons.Visibility = viewModel.IsQuickTradeEnabled.ToViewState();

            RegularButtons.DataContext = viewModel.RegularTradeViewModel;
            RegularButtons.Visibility = viewModel.IsQuickTradeEnabled.ToInvertedViewState();

            return true;
        }

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<SymbolTradeButtonsContainer, ISymbolTradeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindDataContext(QuickTradeButtons, vm => vm.QuickTradeViewModel);
            bindingSet.BindDataContext(RegularButtons, vm => vm.RegularTradeViewModel);

            // The plain binding for the quick set and the inverted one for the regular set keep
            // the swap in step with the flag after Prebind.
            bindingSet.BindVisibility<SymbolTradeButtonsContainer, ISymbolTradeViewModel, SymbolTradeViewQuickTradeButtonsContentView>(QuickTradeButtons, vm => vm.IsQuickTradeEnabled);
            bindingSet.BindInvertedVisibility(RegularButtons, vm => vm.IsQuickTradeEnabled);
        }
    }
}
