/*
 * Binds a row that edits a double parameter through an IncrementableNumericControl. It shows the
 * parameter name and ties the control's value, minimum, maximum and step size to the view model.
 * Recycling is logged before the base recycle handling runs.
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
    public class DoubleParameterRecyclerViewHolder : BaseRecyclerViewHolder<NumberParameterViewModel<double>>
    {
        /// <summary>
        /// The logger is static, so a single instance serves every holder of this type.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DoubleParameterRecyclerViewHolder");

        public DoubleParameterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<NumberParameterViewModel<double>>, NumberParameterViewModel<double>> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(ParameterNameTextView, vm => vm.Name);

            // Value is bound through the validation-aware binding extension rather than a plain
            // property binding.
            bindingSet.BindWithValidation(IncrementableNumericControl, vm => vm.Value);

            // MinValue, MaxValue and StepSize each pass through DoubleToDecimalConverter on their
            // way to the control.
            bindingSet.BindProperty(IncrementableNumericControl, v => v.MinValue, vm => vm.MinValue, DoubleToDecimalConverter.Instance);

            bindingSet.BindProperty(IncrementableNumericControl, v => v.MaxValue, vm => vm.MaxValue, DoubleToDecimalConverter.Instance);

            bindingSet.BindProperty(IncrementableNumericControl, v => v.StepSize, vm => vm.StepSize, DoubleToDecimalConverter.Instance);
        }

        public override void OnViewRecycled()
        {
            _logger.Info("OnViewRecycled");
            base.OnViewRecycled();
        }

        /// <summary>
        /// These lookups run on every access, and the ids must exist in
        /// item_chart_create_indicator_parameter_double.
        /// </summary>
        private TextView ParameterNameTextView => FindViewById<TextView>(Resource.Id.txtVwParameterName);

        private IncrementableNumericControl IncrementableNumericControl => FindViewById<IncrementableNumericControl>(Resource.Id.incrementableNumericControl);
    }
}
