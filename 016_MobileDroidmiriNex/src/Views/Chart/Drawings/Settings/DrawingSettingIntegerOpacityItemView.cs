/*
 * Recycler row for an integer opacity setting of a drawing, built like the plain integer row. Its
 * title is bound to Name, and its numeric control is bound to Value, MinValue, MaxValue and
 * StepSize through IntToDecimalConverter, with only Value two-way. It adds one more binding,
 * Enabled to IsEnabled, which lets the view model turn the control on or off.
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
    public class DrawingSettingIntegerOpacityItemView : BaseRecyclerViewHolder<IntegerOpacityDrawingParameterViewModel>
    {
        public DrawingSettingIntegerOpacityItemView(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IntegerOpacityDrawingParameterViewModel>, IntegerOpacityDrawingParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TitleView, vm => vm.Name);

            bindingSet.BindProperty(IncrementableNumericControl, v => v.Value, vm => vm.Value, IntToDecimalConverter.Instance, bindMode: MvvmCross.Binding.MvxBindingMode.TwoWay)
                .BindProperty(IncrementableNumericControl, v => v.MinValue, vm => vm.MinValue, IntToDecimalConverter.Instance)
                .BindProperty(IncrementableNumericControl, v => v.MaxValue, vm => vm.MaxValue, IntToDecimalConverter.Instance)
                .BindProperty(IncrementableNumericControl, v => v.StepSize, vm => vm.StepSize, IntToDecimalConverter.Instance)
                .BindProperty(IncrementableNumericControl, v => v.Enabled, vm => vm.IsEnabled);
        }

        /// <summary>
        /// Looked up by id on each access. The ids match those used by the plain integer row.
        /// </summary>
        private IncrementableNumericControl IncrementableNumericControl => FindViewById<IncrementableNumericControl>(Resource.Id.incrementable_numeric);

        private TextView TitleView => FindViewById<TextView>(Resource.Id.text_view_title);
    }
}
