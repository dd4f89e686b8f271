/*
 * Full-screen page for one news item's details. It hosts a NewsInfoView bound to NewsInfoViewModel
 * and swaps it for a small progress bar while IsLoading is true. It also switches that view to
 * show the full name and the full description.
 */
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    public class NewsDetailsView : BaseFullScreenFragment<NewsDetailsViewModel>
    {
        private NewsInfoView NewsInfoView => View.FindViewById<NewsInfoView>(Resource.Id.NewsInfo);

        private SmallProgressBar ProgressBar => View.FindViewById<SmallProgressBar>(Resource.Id.Progress);

        protected override int LayoutId => Resource.Layout.NewsDetails;

        protected override void CreateBindings(global::Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<NewsDetailsViewModel>, NewsDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(NewsInfoView, vm => vm.NewsInfoViewModel)
                .BindInvertedVisibility(NewsInfoView, vm => vm.IsLoading)
                .BindVisibility(ProgressBar, vm => vm.IsLoading);
        }

        /// <summary>
        /// Runs after the layout exists. The three setters apply at once if the NewsInfoView is
        /// already inflated; otherwise they are stored and replayed in its OnLayoutReady.
        /// </summary>
        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            NewsInfoView.ShowDescription = true;
            NewsInfoView.ShowFullDescription = true;
            NewsInfoView.ShowFullName = true;
        }
    }
}
