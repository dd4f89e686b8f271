/*
 * Binds a constraint-layout view to an ITargetTradeViewModel. The view shows a trade size control,
 * switches and texts for stop loss, take profit and guaranteed stop loss, and a sell and a buy
 * button. CreateBindings links each child view to a path on the view model, most of them under
 * ProtectionsViewModel. ApplyStyles fixes each trade button's side, and Localize sets the one
 * title that is not bound. The child views are found by id through private properties, so the
 * layout must contain every id they look up.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet
{
	using AndroidX.AppCompat.Widget;
	using AndroidX.ConstraintLayout.Widget;
	using AndroidX.SwipeRefreshLayout.Widget;
	using global::Android.Content;
	using global::Android.Runtime;
	using global::Android.Util;
	using global::Android.Views;
	using global::Android.Widget;
	using Common.Domain;
	using Common.ViewModels.Protection.StopLoss;
	using global::MvvmCross.Binding;
	using global::MvvmCross.Binding.BindingContext;
	using LocalizedStrings;
	using Mobile.Droid.miriNex.Converters;
	using Mobile.Droid.miriNex.Extensions;
	using Mobile.Droid.miriNex;
	using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
	using Mobile.Droid.miriNex.Views.Controls;
	using Mobile.Droid.miriNex.Views.Controls.TradeButtons.WithoutTrendDirection;
	using Mobile.ViewModels.Converters;
	using Mobile.ViewModels.Services;
	using Mobile.ViewModels.Targets.Trade;

	/// <summary>
	/// The Register attribute fixes the Java-side class name, which layout XML uses to inflate this
	/// view.
	/// </summary>
	[Register("ctrader.TargetTradeView")]
    public class TargetTradeView : BindableConstraintView<TargetTradeView, ITargetTradeViewModel>
    {
        public TargetTradeView(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// This is the constructor Android's layout inflater calls when the view is declared in XML
        /// with attributes.
        /// </summary>
        public TargetTradeView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        protected override int LayoutId => Resource.Layout.target_trade_view;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TargetTradeView, ITargetTradeViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each switch takes its checked and enabled state from the protections view model. The
            // guaranteed stop loss switch has no enabled flag of its own; its state value goes
            // through EqualsToBooleanConverter with GuaranteedStopLossState.FullAccess as the
            // parameter.
            bindingSet
                .BindDataContext(SizeControlWithHeader, vm => vm.SizeViewModel)
                .BindChecked(StopLossSwitch, vm => vm.ProtectionsViewModel.IsStopLossChecked)
                .BindChecked(TakeProfitSwitch, vm => vm.ProtectionsViewModel.IsTakeProfitChecked)
                .BindChecked(GuaranteedStopLossSwitch, vm => vm.ProtectionsViewModel.IsGuaranteedStopLossChecked)
                .BindEnability(StopLossSwitch, vm => vm.ProtectionsViewModel.IsStopLossSwitchEnabled)
                .BindEnability(TakeProfitSwitch, vm => vm.ProtectionsViewModel.IsTakeProfitSwitchEnabled)
                .BindEnability(GuaranteedStopLossSwitch, vm => vm.ProtectionsViewModel.GuaranteedStopLossStateViewModel.Value, EqualsToBooleanConverter.Instance, GuaranteedStopLossState.FullAccess)
                .BindText(TakeProfitTitleTextView, vm => vm.ProtectionsViewModel.TakeProfitTitle)
                .BindText(StopLossTitleTextView, vm => vm.ProtectionsViewModel.StopLossTitle)
                .BindText(TakeProfitSubtitleTextView, vm => vm.ProtectionsViewModel.TakeProfitSubtitle)
                .BindText(StopLossSubtitleTextView, vm => vm.ProtectionsViewModel.StopLossSubtitle)
                .BindText(GuaranteedStopLossSubtitleTextView, vm => vm.ProtectionsViewModel.GuaranteedStopLossSubtitle);

            // Sell shows the Bid quote and Buy shows the Ask quote, each assigned one-way through
            // the button's Quote setter.
            bindingSet.BindOneWay(SellButton, (v, value) => v.Quote = value, vm => vm.QuotesViewModel.Bid);
            bindingSet.BindClick(SellButton, vm => vm.SellCommand);
            // Both buttons bind visibility to the same IsRising value through mirror-image
            // converters, so which button appears depends only on that flag.
            bindingSet.BindVisibility(SellButton, vm => vm.IsRising, TrueOrNullToInVisibleFalseToVisibleConverter.Instance);
            // Both buttons get the same TapTradeMode value.
            bindingSet.BindOneWay(SellButton, (v, value) => v.TapTradeMode = value, vm => vm.TapTradeMode);

            bindingSet.BindOneWay(BuyButton, (v, value) => v.Quote = value, vm => vm.QuotesViewModel.Ask);
            bindingSet.BindClick(BuyButton, vm => vm.BuyCommand);
            bindingSet.BindVisibility(BuyButton, vm => vm.IsRising, TrueToVisibleFalseOrNullToInVisibleConverter.Instance);
            bindingSet.BindOneWay(BuyButton, (v, value) => v.TapTradeMode = value, vm => vm.TapTradeMode);

            // Each warning triangle is shown according to its IsCorrected flag, and a tap on it
            // runs the matching warning command.
            bindingSet
                .BindClick(StopLossWarningTriangleImageView, vm => vm.ProtectionsViewModel.StopLossWarningCommand)
                .BindVisibility(StopLossWarningTriangleImageView, vm => vm.ProtectionsViewModel.IsCorrectedStopLoss);

            bindingSet
                .BindClick(TakeProfitWarningTriangleImageView, vm => vm.ProtectionsViewModel.TakeProfitWarningCommand)
                .BindVisibility(TakeProfitWarningTriangleImageView, vm => vm.ProtectionsViewModel.IsCorrectedTakeProfit);

            // The state value goes through EqualToGoneConverter with
            // GuaranteedStopLossState.Disabled as the parameter. A ConstraintLayout Group passes
            // its visibility on to every view it references.
            bindingSet.BindVisibility(GuaranteedStopLossGroup, vm => vm.ProtectionsViewModel.GuaranteedStopLossStateViewModel.Value, EqualToGoneConverter.Instance, GuaranteedStopLossState.Disabled);
            // The subtitle has its own visibility binding in addition to the group-level one
            // above.
            bindingSet.BindVisibility(GuaranteedStopLossSubtitleTextView, vm => vm.ProtectionsViewModel.IsGuaranteedStopLossSubtitleVisible);
		}

        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            // The trade side is set once here rather than bound, because each button's side never
            // changes.
            BuyButton.TradeSide = TradeSide.Buy;
            SellButton.TradeSide = TradeSide.Sell;
		}

        protected override void Localize()
        {
            base.Localize();
            // Only this title is set directly from MobileStrings; the other titles and subtitles
            // come from bindings.
            GuaranteedStopLossTitleTextView.Text = MobileStrings.GuaranteedStopLoss;
		}

        /// <summary>
        /// Each of these properties calls FindViewById on every access rather than caching the
        /// view. The call returns null if the id is missing from the inflated layout.
        /// </summary>
        private SizeControlWithHeader SizeControlWithHeader => FindViewById<SizeControlWithHeader>(Resource.Id.sizeControlWithHeader);

        private TradeButtonWithoutTrendDirection BuyButton => FindViewById<TradeButtonWithoutTrendDirection>(Resource.Id.buyButton);

        private TradeButtonWithoutTrendDirection SellButton => FindViewById<TradeButtonWithoutTrendDirection>(Resource.Id.sellButton);

        private SwitchCompat TakeProfitSwitch => FindViewById<SwitchCompat>(Resource.Id.takeProfitSwitch);

        private SwitchCompat GuaranteedStopLossSwitch => FindViewById<SwitchCompat>(Resource.Id.guaranteedStopLossSwitch);

        private SwitchCompat StopLossSwitch => FindViewById<SwitchCompat>(Resource.Id.stopLossSwitch);

		private TextView TakeProfitTitleTextView => FindViewById<TextView>(Resource.Id.takeProfitTitleTextView);

        private TextView GuaranteedStopLossTitleTextView => FindViewById<TextView>(Resource.Id.guaranteedStopLossTitleTextView);

        private TextView StopLossTitleTextView => FindViewById<TextView>(Resource.Id.stopLossTitleTextView);

        private TextView TakeProfitSubtitleTextView => FindViewById<TextView>(Resource.Id.takeProfitSubtitleTextView);

        private TextView GuaranteedStopLossSubtitleTextView => FindViewById<TextView>(Resource.Id.guaranteedStopLossSubtitleTextView);

        private TextView StopLossSubtitleTextView => FindViewById<TextView>(Resource.Id.stopLossSubtitleTextView);

        private ImageView StopLossWarningTriangleImageView => FindViewById<ImageView>(Resource.Id.stopLossWarningTriangleImageView);

        private ImageView TakeProfitWarningTriangleImageView => FindViewById<ImageView>(Resource.Id.takeProfitWarningTriangleImageView);

        private Group GuaranteedStopLossGroup => FindViewById<Group>(Resource.Id.guaranteeStopLossGroup);
    }
}
