/*
 * Hosts the blotter screen as a full-screen fragment with a drawer. It shows the view model's
 * items in a staggered grid and binds the loading, error, retry, empty, new-events and
 * pull-to-refresh states. It saves the first visible item position when the fragment state is
 * saved, reads it back in OnCreate, and scrolls there once the list's items source has been
 * inflated after the layout is created.
 */
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Blotter;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;

namespace Mobile.Droid.miriNex.Views.Blotter
{
    public class BlotterAppView : BaseFullScreenFragment<BlotterAppViewModel>
    {
        /// <summary>
        /// Scroll position carried across recreation: read from the saved bundle in OnCreate,
        /// consumed once by OnRecyclerViewItemsSourceInflated.
        /// </summary>
        private int _firstVisibleItemPosition;

        protected override int LayoutId => Resource.Layout.blotter_app_view;

        protected override bool HasDrawer => true;

        protected override bool IsToolBarScrollable => true;

        /// <summary>
        /// Null when the RecyclerView is missing or uses another layout manager type, so callers
        /// null-check it.
        /// </summary>
        private StaggeredGridLayoutManager LayoutManager => RecyclerView?.GetLayoutManager() as StaggeredGridLayoutManager;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The span count comes from an integer resource rather than a literal, so the column
            // count can differ between resource configurations.
            RecyclerView.SetLayoutManager(new StaggeredGridLayoutManager(Resources.GetInteger(Resource.Integer.spanCount), StaggeredGridLayoutManager.Vertical));
            RecyclerView.ItemTemplateSelector = new BlotterItemTemplateSelector();
            // Restoring the scroll has to wait until items exist, so it hooks the inflation event
            // rather than scrolling here.
            RecyclerView.ItemsSourceInflated += OnRecyclerViewItemsSourceInflated;
            NewEventsButton.Click += OnNewEventsButton;
        }

        /// <summary>
        /// Jumps to the top of the list, where the newest events are expected; the same button also
        /// runs ShowNewEventsCommand through the bindings.
        /// </summary>
        private void OnNewEventsButton(object sender, System.EventArgs e) => RecyclerView?.ScrollToPosition(0);

        protected override void OnLayoutDestroy()
        {
            base.OnLayoutDestroy();

            NewEventsButton.Click -= OnNewEventsButton;
            RecyclerView.ItemsSourceInflated -= OnRecyclerViewItemsSourceInflated;
        }

        private void OnRecyclerViewItemsSourceInflated()
        {
            // Unsubscribing first makes the restore a one-shot, so later items-source inflations
            // do not pull the user back to the saved position.
            RecyclerView.ItemsSourceInflated -= OnRecyclerViewItemsSourceInflated;
            // An offset of 0 aligns the saved item with the top edge of the list.
            LayoutManager?.ScrollToPositionWithOffset(_firstVisibleItemPosition, 0);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // With no saved state this is 0, so the list starts at the top; a missing key also
            // reads as 0 from the bundle.
            _firstVisibleItemPosition = savedInstanceState?.GetInt(nameof(_firstVisibleItemPosition)) ?? 0;
        }

        public override void OnSaveInstanceState(Bundle outState)
        {
            // A staggered grid returns one position per span, and -1 marks a span with no
            // completely visible item.
            int[] firstVisibleItemPositions = LayoutManager?.FindFirstCompletelyVisibleItemPositions(null);
            // When no item is fully visible, for example a single item taller than the screen,
            // this falls back to the last partially visible positions.
            if (firstVisibleItemPositions == null || firstVisibleItemPositions.All(i => i == -1))
                firstVisibleItemPositions = LayoutManager?.FindLastVisibleItemPositions(null);

            // With no layout manager nothing is stored, and the next OnCreate restores to 0. With
            // two spans reporting [4, 5], Min stores 4, so the restored top row shows the earlier
            // of the two items.
            if (firstVisibleItemPositions != null && firstVisibleItemPositions.Any())
                outState?.PutInt(nameof(_firstVisibleItemPosition), firstVisibleItemPositions.Min());

            base.OnSaveInstanceState(outState);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            InternalServerErrorTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.Error_WithExclamationPoint;
            RetryButton.Text = Mobile.LocalizedStrings.MobileStrings.Retry;
            NewEventsButton.Text = Mobile.LocalizedStrings.MobileStrings.NewEvents;
            NoEventsFoundTextView.Text = Mobile.LocalizedStrings.MobileStrings.BlotterAppView_NoEventsFound;
            FooterTextView.Text = Mobile.LocalizedStrings.MobileStrings.LoadingMoreEvents;
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<BlotterAppViewModel>, BlotterAppViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The LastBoundItemPosition binding runs one-way to source, so the view only reports
            // the last bound index back to LastShownItemIndex. The error views and the retry
            // button become visible only while ErrorMessage is non-null.
            bindingSet.BindText(InternalServerErrorDescriptionTextView, vm => vm.ErrorViewModel.ErrorMessage)
                 .BindVisibility(ProgressBar, vm => vm.LoadingStatusViewModel.IsLoading)
                 .BindVisibility(NewEventsButton, vm => vm.HasNewEventsViewModel.Value)
                 .BindClick(NewEventsButton, vm => vm.ShowNewEventsCommand)
                 .BindItemsSource(RecyclerView, vm => vm.Items)
                 .BindProperty(RecyclerView, v => v.LastBoundItemPosition, vm => vm.LastShownItemIndex, null, null, null, MvxBindingMode.OneWayToSource)
                 .BindVisibility(RecyclerView, vm => vm.AreItemsVisible)
                 .BindVisibility(RetryButton, vm => vm.ErrorViewModel.ErrorMessage, Mobile.Droid.miriNex.Converters.NullToGoneNotNullToVisibleConverter.Instance)
                 .BindClick(RetryButton, vm => vm.RetryCommand)
                 .BindVisibility(InternalServerErrorDescriptionTextView, vm => vm.ErrorViewModel.ErrorMessage, Mobile.Droid.miriNex.Converters.NullToGoneNotNullToVisibleConverter.Instance)
                 .BindVisibility(InternalServerErrorTitleTextView, vm => vm.ErrorViewModel.ErrorMessage, Mobile.Droid.miriNex.Converters.NullToGoneNotNullToVisibleConverter.Instance)
                 .BindVisibility(NoEventsFoundTextView, vm => vm.IsNoEventsFoundTextVisible)
                 .BindProperty(SwipeRefreshLayout, v => v.RefreshCommand, vm => vm.ShowNewEventsCommand)
                 .BindProperty(SwipeRefreshLayout, v => v.Refreshing, vm => vm.IsRefreshing)
                 .BindVisibility(LoadingSpinner, vm => vm.LoadingMoreViewModel.IsVisible);
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access rather than caching the
        /// view.
        /// </summary>
        private DecoratedRecyclerView RecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.recyclerView);

        private Views.Main.SmallProgressBar ProgressBar => FindViewById<Views.Main.SmallProgressBar>(Resource.Id.progressBar);

        private CId.DrawableImageAndTextButton NewEventsButton => FindViewById<CId.DrawableImageAndTextButton>(Resource.Id.newEventsButton);

        private AppCompatButton RetryButton => FindViewById<AppCompatButton>(Resource.Id.retryButton);

        private TextView InternalServerErrorTitleTextView => FindViewById<TextView>(Resource.Id.internalServerErrorTitleTextView);

        private TextView InternalServerErrorDescriptionTextView => FindViewById<TextView>(Resource.Id.internalServerErrorDescriptionTextView);

        private TextView NoEventsFoundTextView => FindViewById<TextView>(Resource.Id.noEventsFoundTextView);

        private MvxSwipeRefreshLayout SwipeRefreshLayout => FindViewById<MvxSwipeRefreshLayout>(Resource.Id.swipeRefreshLayout);

        private AndroidX.ConstraintLayout.Widget.ConstraintLayout LoadingSpinner => FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.loadingSpinner);

        private TextView FooterTextView => FindViewById<TextView>(Resource.Id.footerTextView);
    }
}
