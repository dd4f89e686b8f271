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
    /// Footer row of the featured broker list. It is bound to the list's outer view model rather
    /// than to a single broker. Localize sets the caption of the see-more-brokers button, and
    /// CreateBindings routes its click to SeeMoreBrokersCommand.
    /// </summary>
    public class FeaturedBrokerRecyclerFooterViewHolder : BaseRecyclerViewHolder<IOpenFeaturedBrokerLiveAccountViewModel>
    {
        public FeaturedBrokerRecyclerFooterViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private Button SeeMoreBrokersButton => FindViewById<Button>(Resource.Id.see_more_brokers_btn);

        protected override void Localize(View view)
        {
            base.Localize(view);

            SeeMoreBrokersButton.Text = SeeMoreBrokers;
        }

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IOpenFeaturedBrokerLiveAccountViewModel>, IOpenFeaturedBrokerLiveAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindClick(SeeMoreBrokersButton, vm => vm.SeeMoreBrokersCommand);
        }
    }
}
