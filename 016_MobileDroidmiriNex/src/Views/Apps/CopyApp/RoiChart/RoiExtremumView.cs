/*
 * Shows the period label and the extremum ROI value of a chart. The value is formatted as a
 * percentage string and also coloured by the converter that maps it to a text colour resource.
 * Both text bindings are one-way, so the view never writes back to the view model.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart
{
    [Register("mirinex.RoiExtremumView")]
    public class RoiExtremumView : BindableConstraintView<RoiExtremumView, IRoiExtremumViewModel>
    {
        public RoiExtremumView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.v_roi_extremum_view;

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<RoiExtremumView, IRoiExtremumViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // These are resolved once, when the bindings are set up, rather than through
            // properties. The value text view then receives two bindings from vm.Value: one for
            // its text and one for its colour.
            var period = FindViewById<TextView>(Resource.Id.period);
            var value = FindViewById<TextView>(Resource.Id.value);

            bindingSet
                .BindText(
                    period, vm => vm.FormattedPeriod, bindMode: MvxBindingMode.OneWay)
                .BindText(
                    value,
                    vm => vm.Value,
                    converter: RoiValueInPercentToFormattedStringConverter.Instance,
                    bindMode: MvxBindingMode.OneWay)
                .BindTextColorResourceId(
                    value,
                    vm => vm.Value,
                    converter: EquityToColorConverter.Instance);
        }
    }
}
