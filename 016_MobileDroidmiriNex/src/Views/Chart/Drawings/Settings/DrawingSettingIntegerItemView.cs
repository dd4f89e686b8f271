/*
 * Recycler row for an integer drawing setting. A title shows the parameter name, and an
 * incrementable numeric control shows and edits its value. Value, MinValue, MaxValue and StepSize
 * each pass through IntToDecimalConverter. Only Value is bound two-way, so edits made in the
 * control flow back to the view model through the same converter, while the bounds and step only
 * come from the view model.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingSettingIntegerItemView : BaseRecyclerViewHolder<NumberParameterViewModel<int>>
    {
        public DrawingSettingIntegerItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<NumberParameterViewModel<int>>, NumberParameterViewModel<int>> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TitleView, vm => vm.Name);

            // The range and step come only from the view model; unlike the Fibonacci level row,
            // the control gets no hard-coded floor.
            bindingSet.BindProperty(IncrementableNumericControl, v => v.Value, vm => vm.Value, IntToDecimalConverter.Instance, bindMode: MvvmCross.Binding.MvxBindingMode.TwoWay)
                .BindProperty(IncrementableNumericControl, v => v.MinValue, vm => vm.MinValue, IntToDecimalConverter.Instance)
                .BindProperty(IncrementableNumericControl, v => v.MaxValue, vm => vm.MaxValue, IntToDecimalConverter.Instance)
                .BindProperty(IncrementableNumericControl, v => v.StepSize, vm => vm.StepSize, IntToDecimalConverter.Instance);
        }

        private IncrementableNumericControl IncrementableNumericControl => FindViewById<IncrementableNumericControl>(Resource.Id.incrementable_numeric);

        /// <summary>
        /// Both controls are looked up by id on every access.
        /// </summary>
        private TextView TitleView => FindViewById<TextView>(Resource.Id.text_view_title);
    }

}
