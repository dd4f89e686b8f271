using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Login;
using Resource = Mobile.Droid.Resource;

namespace Mobile.Droid.miriNex.Views.Account
{
    /// <summary>
    /// Item row of the featured broker list, bound to a single IFeaturedBrokerViewModel. The broker
    /// value is turned into an image resource by FeaturedBrokerToImageIdConverter. Tapping that
    /// same image runs the broker's OpenLiveAccountCommand, so the image is both the logo and the
    /// only tap target.
    /// </summary>
    public class FeaturedBrokerRecyclerViewHolder : BaseRecyclerViewHolder<IFeaturedBrokerViewModel>
    {
        public FeaturedBrokerRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IFeaturedBrokerViewModel>, IFeaturedBrokerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindImageResourceFromId(OpenLiveAccountImageView, vm => vm.Broker, FeaturedBrokerToImageIdConverter.Instance)
                      .BindClick(OpenLiveAccountImageView, vm => vm.OpenLiveAccountCommand);
        }

        private ImageView OpenLiveAccountImageView => FindViewById<ImageView>(Resource.Id.featured_broker_iv);
    }
}
