/*
 * Base Android view for a symbol's protection order, one level (stop loss or take profit) on a
 * single shared layout. Three paths fill it: CreateBindings wires the estimated price, balance
 * percent and profit fields to the view model, Prebind copies balance and profit straight into the
 * text views, and Localize sets the label texts. Each override calls the base first, then adds its
 * own fields.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Controls.Base;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    public abstract class SymbolProtectionControl<TView, TViewModel> : ProtectionControlBase<TView, TViewModel>
        where TView : SymbolProtectionControl<TView, TViewModel>
        where TViewModel : class, ISymbolProtectionViewModel
    {
        protected SymbolProtectionControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// High inflate priority holds for every subclass unless they override it again.
        /// </summary>
        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override int LayoutId => Resource.Layout.symbol_protection_control;

        /// <summary>
        /// Only the estimated value block is made visible here. Nothing in this class hides it
        /// again.
        /// </summary>
        protected void ShowDistanceViews()
        {
            FindViewById(Resource.Id.llEstimationValueLayer).Visibility = Android.Views.ViewStates.Visible;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The estimated price edit text is bound but not prefilled in Prebind, so it shows no
            // value until the binding first updates.
            bindingSet

                .BindText(
                        EstimatedPriceEditText,
                        model => model.EstimatedPriceViewModel.Value)

                .BindText(
                        BalanceTextView,
                        vm => vm.BalancePercent.Value)

                .BindText(
                        ProfitTextView,
                        vm => vm.Profit.Value);
        }

        protected override void Localize()
        {
            base.Localize();
            FindViewById<TextView>(Resource.Id.tvBalanceLabel).Text = MobileStrings.Balance;
            // The profit label lives under the id textView1, while the profit value uses
            // textView2.
            FindViewById<TextView>(Resource.Id.textView1).Text = MobileStrings.Profit;
            FindViewById<TextView>(Resource.Id.tvEstimationDistanceHint).Text = MobileStrings.EstimatedDistanceShort;
            FindViewById<TextView>(Resource.Id.tvEstimationValueHint).Text = MobileStrings.EstimatedPriceShort;
        }

        /// <summary>
        /// The base result is not used; this override always returns true. A null BalancePercent or
        /// Profit gives a null text instead of an exception.
        /// </summary>
        public override bool Prebind(TViewModel viewModel)
        {
            base.Prebind(viewModel);
            BalanceTextView.Text = viewModel.BalancePercent?.Value;
            ProfitTextView.Text = viewModel.Profit?.Value;
            return true;
        }

        #region View injections

        /// <summary>
        /// Each access runs FindViewById again, because the result is not cached.
        /// </summary>
        private TextView BalanceTextView => FindViewById<TextView>(Resource.Id.textView8);

        private TextView ProfitTextView => FindViewById<TextView>(Resource.Id.textView2);

        private EditText EstimatedPriceEditText => FindViewById<EditText>(Resource.Id.etEstimationValue);

        #endregion
    }
}
