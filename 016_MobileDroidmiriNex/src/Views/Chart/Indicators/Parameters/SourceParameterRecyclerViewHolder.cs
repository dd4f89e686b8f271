/*
 * Binds a source parameter row: the friendly name and a spinner that lists Sources, with its
 * selection tied to Value.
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
    public class SourceParameterRecyclerViewHolder : BaseRecyclerViewHolder<SourceParameterViewModel>
    {
        public SourceParameterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<SourceParameterViewModel>, SourceParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var parameterNameView = view.FindViewById<TextView>(Resource.Id.txtVwParameterName);

            bindingSet.BindText(parameterNameView, vm => vm.FriendlyName);

            // This row uses the same spinner id as the moving-average row, because the selector
            // gives both the same spinner layout.
            var sourcesSpinner = view.FindViewById<Controls.Spinner.BindableSpinner>(Resource.Id.spinnerSources);

            // The adapter is set to a plain text item view before Sources is bound as its items.
            sourcesSpinner.Adapter.SetPlainTextItemView();

            bindingSet.BindItemsSource(sourcesSpinner, (vm) => vm.Sources);

            // The selected spinner entry is bound to Value, so choosing a source sets the
            // parameter's value.
            bindingSet.BindSelectedItem(sourcesSpinner, (vm) => vm.Value);
        }
    }
}
