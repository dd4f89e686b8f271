/*
 * Binds a row that edits an integer parameter through an IncrementableNumericControl. It shows the
 * parameter name and ties the control's value, minimum, maximum and step size to the view model,
 * and it logs each recycle.
 */
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters
{
    public class IntegerParameterRecyclerViewHolder : BaseRecyclerViewHolder<NumberParameterViewModel<int>>
    {
        /// <summary>
        /// The logger is static, so a single instance serves every holder of this type.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("IntegerParameterRecyclerViewHolder");

        public IntegerParameterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<NumberParameterViewModel<int>>, NumberParameterViewModel<int>> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(ParameterNameTextView, vm => vm.Name);

            // Unlike the double row, Value passes IntToDecimalConverter as the last argument. The
            // value and the range properties below therefore all reach the control through the
            // same converter.
            bindingSet.BindWithValidation(IncrementableNumericControl, vm => vm.Value, null, null, IntToDecimalConverter.Instance);

            // Minimum, maximum and step are converted the same way, keeping the control's limits
            // in the same form as its value.
            bindingSet.BindProperty(IncrementableNumericControl, v => v.MinValue, vm => vm.MinValue, IntToDecimalConverter.Instance);

            bindingSet.BindProperty(IncrementableNumericControl, v => v.MaxValue, vm => vm.MaxValue, IntToDecimalConverter.Instance);

            bindingSet.BindProperty(IncrementableNumericControl, v => v.StepSize, vm => vm.StepSize, IntToDecimalConverter.Instance);
        }

        public override void OnViewRecycled()
        {
            _logger.Info("OnViewRecycled");
            base.OnViewRecycled();
        }

        private TextView ParameterNameTextView => FindViewById<TextView>(Resource.Id.txtVwParameterName);

        /// <summary>
        /// The lookup runs on every access, and the id must exist in
        /// item_chart_create_indicator_parameter.
        /// </summary>
        private IncrementableNumericControl IncrementableNumericControl => FindViewById<IncrementableNumericControl>(Resource.Id.incrementableNumericControl);
    }
}
