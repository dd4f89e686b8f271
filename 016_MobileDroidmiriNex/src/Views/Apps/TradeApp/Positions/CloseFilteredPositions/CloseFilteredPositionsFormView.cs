/*
 * Renders the filter form for closing several positions at once. Two checkbox pairs, one for trade
 * direction and one for whether net profit is positive or negative, are bound two-way to flags on
 * ICloseFilteredPositionsViewModel. Localize fills every label and checkbox caption from
 * MobileStrings. The view inflates its own layout and looks up each child control by id.
 */
using Android.Content;
using Android.Views;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Android.Util;
using Android.Widget;
using Android.Runtime;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions
{
    /// <summary>
    /// Registers the type under this Java name so that Android layout XML can refer to the view by
    /// that name.
    /// </summary>
    [Register("ctrader.CloseFilteredPositionsFormView")]
    public class CloseFilteredPositionsFormView : BindableConstraintView<CloseFilteredPositionsFormView, ICloseFilteredPositionsViewModel>
    {
        public CloseFilteredPositionsFormView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Android calls this constructor when it inflates the view from layout XML, so removing it
        /// stops the view from being used in layouts.
        /// </summary>
        public CloseFilteredPositionsFormView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.view_close_filtered_positions_form;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CloseFilteredPositionsFormView, ICloseFilteredPositionsViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Two-way mode writes a tap on a checkbox back to its view model flag. It also
            // re-checks or clears the box when the view model changes that flag.
            bindingSet.BindChecked(BuyCheckBox, model => model.IsBuyTradeSideSelected, MvxBindingMode.TwoWay)
                .BindChecked(SellCheckBox, model => model.IsSellTradeSideSelected, MvxBindingMode.TwoWay)
                .BindChecked(ProfitableCheckBox, model => model.IsNetPnLProfitableSelected, MvxBindingMode.TwoWay)
                .BindChecked(LosingCheckBox, model => model.IsNetPnLLosingSelected, MvxBindingMode.TwoWay);
        }

        protected override void Localize()
        {
            base.Localize();

            HeaderTextView.Text = MobileStrings.CloseFilteredPositionsViewModel_ClosePositionsThatMatchTheFollowingCriteria;
            DirectionTextView.Text = MobileStrings.Direction;
            BuyCheckBox.Text = MobileStrings.Buy;
            SellCheckBox.Text = MobileStrings.Sell;
            NetPlTextView.Text = MobileStrings.NetPL;
            ProfitableCheckBox.Text = MobileStrings.CloseFilteredPositionsViewModel_Profitable;
            LosingCheckBox.Text = MobileStrings.CloseFilteredPositionsViewModel_Losing;
        }

        /// <summary>
        /// Each control property calls FindViewById on every read instead of caching the result.
        /// The ids must exist in view_close_filtered_positions_form, or the property returns null.
        /// </summary>
        private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.HeaderTextView);

        private TextView DirectionTextView => FindViewById<TextView>(Resource.Id.DirectionTextView);

        private CheckBox BuyCheckBox => FindViewById<CheckBox>(Resource.Id.BuyCheckBox);

        private CheckBox SellCheckBox => FindViewById<CheckBox>(Resource.Id.SellCheckBox);

        private TextView NetPlTextView => FindViewById<TextView>(Resource.Id.NetPlTextView);

        private CheckBox ProfitableCheckBox => FindViewById<CheckBox>(Resource.Id.ProfitableCheckBox);

        private CheckBox LosingCheckBox => FindViewById<CheckBox>(Resource.Id.LosingCheckBox);
    }
}
