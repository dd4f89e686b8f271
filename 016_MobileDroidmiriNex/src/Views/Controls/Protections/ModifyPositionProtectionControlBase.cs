using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Protections;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    /// <summary>
    /// Protection panel of an open position: the shared pips entry, plus the price the protection
    /// closes at (editable, kept in step with the pips by the view model), the estimated distance
    /// to it and the profit it makes, in money and in balance percent.
    /// </summary>
    public abstract class ModifyPositionProtectionControlBase<TView, TViewModel> : ProtectionControlBase<TView, TViewModel>
        where TView : ModifyPositionProtectionControlBase<TView, TViewModel>
        where TViewModel : class, IModifyPositionProtectionViewModel
    {
        protected ModifyPositionProtectionControlBase(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override int LayoutId => Resource.Layout.control_modify_position_protection;

        /// <summary>
        /// The label of the enable checkbox, e.g. Stop Loss.
        /// </summary>
        protected abstract string Title { get; }

        protected sealed override string Header => Title;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The price goes both ways: typing it recalculates the pips, and a pips change moves it.
            bindingSet
                .BindWithValidation(PriceNumericControl, nameof(IncrementableNumericControl.Value), vm => vm.Price)
                .BindText(BalanceTextView, vm => vm.BalancePercent.Value, NullableDecimalToPercentConverter.Instance)
                .BindText(ProfitTextView, vm => vm.Profit.Value)
                .BindText(EstimatedDistanceValueTextView, vm => vm.EstimatedDistance.Value, (decimal? distance) => distance?.ToString() ?? "—");
        }

        protected override void Localize()
        {
            base.Localize();
            EstimatedPriceHeader.Text = MobileStrings.EstimatedPriceShort;
            EstimatedDistanceHeaderTextView.Text = MobileStrings.EstimatedDistanceShort;
            BalanceHeaderTextView.Text = MobileStrings.Balance;
            ProfitHeaderTextView.Text = MobileStrings.Profit;
        }

        /// <summary>
        /// The money and percent values are shown before the bindings attach, so the first frame
        /// already has them.
        /// </summary>
        public override bool Prebind(TViewModel viewModel)
        {
            base.Prebind(viewModel);
            BalanceTextView.Text = NullableDecimalToPercentConverter.Instance.Convert(viewModel.BalancePercent?.Value, typeof(string), null, null) as string;
            ProfitTextView.Text = viewModel.Profit?.Value;
            return true;
        }

        #region View injections

        private IncrementableNumericControl PriceNumericControl => FindViewById<IncrementableNumericControl>(Resource.Id.PriceNumericControl);

        private TextView EstimatedPriceHeader => FindViewById<TextView>(Resource.Id.EstimatedPriceHeader);

        private TextView EstimatedDistanceHeaderTextView => FindViewById<TextView>(Resource.Id.EstimatedDistanceHeaderTextView);

        private TextView EstimatedDistanceValueTextView => FindViewById<TextView>(Resource.Id.EstimatedDistanceValueTextView);

        private TextView BalanceHeaderTextView => FindViewById<TextView>(Resource.Id.BalanceHeaderTextView);

        private TextView BalanceTextView => FindViewById<TextView>(Resource.Id.BalanceTextView);

        private TextView ProfitHeaderTextView => FindViewById<TextView>(Resource.Id.ProfitHeaderTextView);

        private TextView ProfitTextView => FindViewById<TextView>(Resource.Id.ProfitTextView);

        #endregion
    }
}
