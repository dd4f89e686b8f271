/*
 * Displays one news item in a recycler list. It binds the title, time and summary text views to an
 * IFxStreetNewsItemViewModel and sends taps on the whole row to the view model's details command.
 * The base holder supplies the binding set and the row view, and this class adds its own bindings
 * on top of the base ones.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Blotter.Items.FxStreetNews;
using MvvmCross.Binding.Droid.BindingContext;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Blotter.FxStreetNews
{
    public class FxStreetNewsItemViewHolder : BaseRecyclerViewHolder<IFxStreetNewsItemViewModel>
    {
        public FxStreetNewsItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IFxStreetNewsItemViewModel>, IFxStreetNewsItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each binding call returns the set, so the calls chain. The time text comes from the
            // nested TimeViewModel rather than from the item itself.
            bindingSet.BindText(TitleTextView, vm => vm.Title)
                .BindText(TimeTextView, vm => vm.TimeViewModel.Value)
                .BindText(SummaryTextView, vm => vm.Summary)
                .BindClick(ItemView, vm => vm.ShowDetailsCommand);
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.fx_street_news_item_title_text_view);

        private TextView TimeTextView => FindViewById<TextView>(Resource.Id.fx_street_news_item_time_text_view);

        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.fx_street_news_item_summary_text_view);
    }
}
