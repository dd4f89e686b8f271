/*
 * Binds a moving-average parameter row: the friendly name and a spinner that lists
 * MovingAverageTypes, with its selection tied to Value.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart.IndicatorList.Parameters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Parameters
{
    public class MovingAverageParameterRecyclerViewHolder : BaseRecyclerViewHolder<MovingAverageParameterViewModel>
    {
        public MovingAverageParameterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<MovingAverageParameterViewModel>, MovingAverageParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Views are looked up once from the inflated view passed in, not through properties as
            // in the numeric holders.
            var parameterNameView = view.FindViewById<TextView>(Resource.Id.txtVwParameterName);

            bindingSet.BindText(parameterNameView, vm => vm.FriendlyName);

            var sourcesSpinner = view.FindViewById<Controls.Spinner.BindableSpinner>(Resource.Id.spinnerSources);

            // The spinner's adapter is switched to a plain text item view before any items are
            // bound to it.
            sourcesSpinner.Adapter.SetPlainTextItemView();

            bindingSet.BindItemsSource(sourcesSpinner, (vm) => vm.MovingAverageTypes);

            // The selected spinner entry is bound to Value, so the chosen moving-average type is
            // the parameter's value.
            bindingSet.BindSelectedItem(sourcesSpinner, (vm) => vm.Value);
        }
    }
}
