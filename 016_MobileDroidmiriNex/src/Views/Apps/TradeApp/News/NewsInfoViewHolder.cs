/*
 * List row holder for one news item that hands the row's whole view model to an embedded
 * NewsInfoView as its data context, so that view does all the display.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.News;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    public class NewsInfoViewHolder : BaseRecyclerViewHolder<INewsInfoViewModel>
    {
        public NewsInfoViewHolder(View view, IMvxAndroidBindingContext context)
            : base(view, context)
        {
            // The embedded view is switched to a compact form here, once per holder, so a recycled
            // holder keeps description and full name hidden.
            NewsInfoView.ShowDescription = false;
            NewsInfoView.ShowFullName = false;
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<INewsInfoViewModel>, INewsInfoViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(NewsInfoView, vm => vm);
        }

        private NewsInfoView NewsInfoView
        {
            get { return FindViewById<NewsInfoView>(Resource.Id.NewsInfoView); }
        }
    }
}
