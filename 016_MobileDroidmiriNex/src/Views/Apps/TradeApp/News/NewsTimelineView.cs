/*
 * Full-screen news timeline showing the view model's Items in a recycler list, with row layouts
 * picked through NewsItemTemplateSelector. The list scrolls to IndexToScroll and reports the
 * chosen row back as SelectedEventIndex. While ShowNoEvents is true, the list is replaced by an
 * empty-state text and image.
 */
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    public class NewsTimelineView : BaseFullScreenFragment<INewsTimelineViewModel>
    {
        private DecoratedRecyclerView NewsRecyclerView => View.FindViewById<DecoratedRecyclerView>(Resource.Id.NewsRecyclerView);

        private TextView NoEventsTextView => View.FindViewById<TextView>(Resource.Id.NoEvents);

        private ImageView NoEventsImageView => View.FindViewById<ImageView>(Resource.Id.NoEventsImage);

        protected override int LayoutId => Resource.Layout.NewsTimeline;

        protected override void CreateBindings(global::Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<INewsTimelineViewModel>, INewsTimelineViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            NewsRecyclerView.ItemTemplateSelector = new NewsItemTemplateSelector();

            // ShowNoEvents drives the list through inverted visibility and the empty-state views
            // through plain visibility, so the two are meant never to show together. SelectedIndex
            // is bound OneWayToSource: the list writes its selection into SelectedEventIndex, but
            // changes to that property never move the list.
            bindingSet.BindItemsSource(NewsRecyclerView, vm => vm.Items)
                .BindIndexToScroll(NewsRecyclerView, vm => vm.IndexToScroll.Value)
                .BindInvertedVisibility(NewsRecyclerView, vm => vm.ShowNoEvents)
                .BindProperty(NewsRecyclerView, v => v.SelectedIndex, vm => vm.SelectedEventIndex, null, null, null, MvxBindingMode.OneWayToSource)
                .BindVisibility(NoEventsTextView, vm => vm.ShowNoEvents)
                .BindVisibility(NoEventsImageView, vm => vm.ShowNoEvents);
        }

        protected override void Localize(global::Android.Views.View view)
        {
            base.Localize(view);

            // The empty-state text is fixed, so it is set once here instead of being bound.
            NoEventsTextView.Text = MobileStrings.NoEventsForCurrentPeriod;
        }
    }
}
