/*
 * Header row of the followers list that writes localized column titles for strategy, current
 * equity and all-time ROI into its three title text views. The titles are assigned in Localize
 * after the base call rather than bound, so they do not follow the bound view model.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.ViewModels.Apps.CopyApp.Followers;
using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public class FollowerHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IFollowersTabViewModel>
    {
        public FollowerHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            view.FindViewById<TextView>(Resource.Id.StrategyName_Title_TextView).Text = LocalizedStrings.MobileStrings.Strategy;
            view.FindViewById<TextView>(Resource.Id.Follower_Equity_Title_TextView).Text = LocalizedStrings.MobileStrings.CurrentEquity;
            view.FindViewById<TextView>(Resource.Id.Follower_Roi_Title_TextView).Text = LocalizedStrings.MobileStrings.AllTimeRoi;
        }
    }
}
