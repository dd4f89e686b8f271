/*
 * Shows the main tab for modifying an open position. It displays live net profit, margin, entry,
 * bid and ask values, along with the size editor and buttons to double, reverse or close the
 * position. It also has a buy/sell direction selector and a two-line sticky button that runs
 * ModifyCommand. All changing state comes from IModifyPositionMainTabViewModel through MvvmCross
 * bindings set up in CreateBindings; the fragment keeps no state of its own and resolves each
 * child control by id whenever it is read. Localize only fills the fixed captions that are not
 * bound.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify
{
    public class ModifyPositionMainTabView : TabFragment<IModifyPositionMainTabViewModel>
    {
        /// <summary>
        /// Initialized to Low and left settable, so the priority can be changed for a single
        /// instance.
        /// </summary>
        public override InflatePriority InflatePriority { get; set; } = InflatePriority.Low;

        protected override int LayoutId => Resource.Layout.view_modify_position_main_tab;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IModifyPositionMainTabViewModel>, IModifyPositionMainTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The size control gets SizeViewModelWithDescription as its data context, so its own
            // bindings resolve against that sub view model rather than this tab's view model.
            bindingSet.BindDataContext(SizeControlWithHeader, vm => vm.SizeViewModelWithDescription)
                .BindText(PnLTextView, vm => vm.PositionViewModel.NetProfitText)
                .BindTextColor(PnLTextView, vm => vm.PositionViewModel.NetProfit, DecimalToColorConverter.Instance, Color.Transparent)
                .BindText(MarginTextView, vm => vm.PositionViewModel.MarginText)
                .BindClickButIgnoreQuickClick(DoublePositionButton, vm => vm.DoubleCommand)
                .BindClickButIgnoreQuickClick(ReversePositionButton, vm => vm.ReverseCommand)
                .BindClickButIgnoreQuickClick(ClosePositionButton, vm => vm.CloseCommand)
                .BindText(ClosePositionButton, vm => vm.PositionViewModel.EstimatedClosePrice, StringFormatConverter.Instance, MobileStrings.Close_0)
                .BindText(EntryPriceTextView, vm => vm.PositionViewModel.EntryPrice, StringFormatConverter.Instance, MobileStrings.EntryPrice_0)
                .BindText(BidTextView, vm => vm.SymbolInfoViewModel.Bid, StringFormatConverter.Instance, MobileStrings.Bid_0)
                .BindText(AskTextView, vm => vm.SymbolInfoViewModel.Ask, StringFormatConverter.Instance, MobileStrings.Ask_0);

            // The sticky button is a ConstraintLayout rather than a Button. Its look is therefore
            // driven by a custom StickyButtonBackgroundBinding that maps StickyButtonState onto
            // the layout's background.
            bindingSet.Bind(StickyButton).ForTargetBindingFactory(v => new StickyButtonBackgroundBinding(v)).To(vm => vm.StickyButtonState);

            // Both text lines take their color from the same StickyButtonState that drives the
            // background, which keeps text and background in step. The button is enabled only
            // while ModifyCommand can execute.
            bindingSet.BindText(StickyButtonSecondLineTextView, vm => vm.StickyButtonSubtitle)
                .BindText(StickyButtonFirstLineTextView, vm => vm.StickyButtonTitle)
                .BindTextColor(StickyButtonFirstLineTextView, vm => vm.StickyButtonState, StickyButtonStateToTextColorConverter.Instance)
                .BindTextColor(StickyButtonSecondLineTextView, vm => vm.StickyButtonState, StickyButtonStateToTextColorConverter.Instance)
                .BindClickButIgnoreQuickClick(StickyButton, vm => vm.ModifyCommand)
                .BindEnabilityFromCommandExecutability(StickyButton, vm => vm.ModifyCommand);

            // Direction is bound two-way to both selectable buttons through mirror-image
            // converters: the sell button shows as selected for a sell direction and the buy
            // button for a buy direction. A selection change flows back through the matching
            // converter into Direction. Both buttons take their enabled state from ReverseCommand,
            // so the side can be switched only while reversing is executable.
            bindingSet.BindIsSelected(SellButton, vm => vm.Direction, TradeSideSellToTrueBuyToFalseConverter.Instance, MvxBindingMode.TwoWay)
                .BindEnabilityFromCommandExecutability(SellButton, vm => vm.ReverseCommand)
                .BindIsSelected(BuyButton, vm => vm.Direction, TradeSideBuyToTrueSellToFalseConverter.Instance, MvxBindingMode.TwoWay)
                .BindEnabilityFromCommandExecutability(BuyButton, vm => vm.ReverseCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The colon is appended in code, so the NetPL resource string itself carries no
            // punctuation.
            PnLHeaderTextView.Text = MobileStrings.NetPL + ":";
            DoublePositionButton.Text = MobileStrings.Double;
            ReversePositionButton.Text = MobileStrings.Reverse;
        }

        private TextView PnLTextView => FindViewById<TextView>(Resource.Id.PnLTextView);

        private TextView PnLHeaderTextView => FindViewById<TextView>(Resource.Id.PnLHeaderTextView);

        private SizeControlWithHeader SizeControlWithHeader => FindViewById<SizeControlWithHeader>(Resource.Id.SizeControlWithHeader);

        private TextView MarginTextView => FindViewById<TextView>(Resource.Id.MarginTextView);

        private TextView StickyButtonFirstLineTextView => FindViewById<TextView>(Resource.Id.stickyButtonFirstLineTextView);

        private TextView StickyButtonSecondLineTextView => FindViewById<TextView>(Resource.Id.stickyButtonSecondLineTextView);

        private ConstraintLayout StickyButton => FindViewById<ConstraintLayout>(Resource.Id.stickyButton);

        private Button DoublePositionButton => FindViewById<Button>(Resource.Id.doubleButton);

        private Button ReversePositionButton => FindViewById<Button>(Resource.Id.reverseButton);

        private Button ClosePositionButton => FindViewById<Button>(Resource.Id.closeButton);

        private TextView EntryPriceTextView => FindViewById<TextView>(Resource.Id.EntryPriceTextView);

        private TextView BidTextView => FindViewById<TextView>(Resource.Id.BidTextView);

        private TextView AskTextView => FindViewById<TextView>(Resource.Id.AskTextView);

        private SellSelectableButton SellButton => FindViewById<SellSelectableButton>(Resource.Id.SellButton);

        private BuySelectableButton BuyButton => FindViewById<BuySelectableButton>(Resource.Id.BuyButton);
    }
}
