using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Login;
using static Mobile.LocalizedStrings.MobileStrings;
using Resource = Mobile.Droid.Resource;

namespace Mobile.Droid.miriNex.Views.Account
{
    /// <summary>
    /// Header row of the featured broker list. Localize sets the header text from the localized
    /// strings. It adds no bindings, though it shares the outer view model type with the footer.
    /// </summary>
    public class FeaturedBrokerRecyclerHeaderViewHolder : BaseRecyclerViewHolder<IOpenFeaturedBrokerLiveAccountViewModel>
    {
        public FeaturedBrokerRecyclerHeaderViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView OpenLiveAccountHeaderText => FindViewById<TextView>(Resource.Id.open_live_account_header_txt);

        protected override void Localize(View view)
        {
            base.Localize(view);

            OpenLiveAccountHeaderText.Text = ChooseAnyOfTheFeaturedBrokersBelowToOpenLiveAccount;
        }
    }
}
