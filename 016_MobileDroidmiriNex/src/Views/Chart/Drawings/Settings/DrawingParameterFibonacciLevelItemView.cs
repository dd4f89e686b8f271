/*
 * Recycler row for one Fibonacci level of a drawing. A check box toggles whether the level is
 * displayed, and a numeric control edits its percentage in both directions through
 * PercentConverter. No binding here sets MinValue, so the holder sets the control's lower bound
 * itself each time it is attached.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingParameterFibonacciLevelItemView : BaseRecyclerViewHolder<FibonacciLevelDrawingParameterViewModel>
    {
        public DrawingParameterFibonacciLevelItemView(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<FibonacciLevelDrawingParameterViewModel>, FibonacciLevelDrawingParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindChecked(CheckBox, vm => vm.IsDisplayed)
                      .BindProperty(NumericControl, v => v.Value, vm => vm.Percentage, PercentConverter.Instance, bindMode: MvvmCross.Binding.MvxBindingMode.TwoWay);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Runs on every attach, so a recycled row gets the 0 floor again. No upper bound or
            // step is set here.
            NumericControl.MinValue = 0;
        }

        /// <summary>
        /// Both controls are looked up by id on every access rather than cached.
        /// </summary>
        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.check_box);

        private IncrementableNumericControl NumericControl => FindViewById<IncrementableNumericControl>(Resource.Id.numeric_control);
    }
}
