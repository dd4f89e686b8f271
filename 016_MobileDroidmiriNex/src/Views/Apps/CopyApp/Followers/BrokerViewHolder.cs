/*
 * Fills a broker title row in the followers list. The broker name and status title come from the
 * bound IBrokerViewModel, and a tap on the click area view runs its InfoTooltipCommand. These
 * bindings are added in CreateBindings after the base class adds its own.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.Grouping;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
    public class BrokerViewHolder : BaseRecyclerViewHolder<IBrokerViewModel>
    {
        public BrokerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access rather than caching the
        /// view.
        /// </summary>
        private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.Selector_Broker_TextView);
        private TextView PlantStatusTitleTextView => FindViewById<TextView>(Resource.Id.Followers_Broker_PlantStatusTitleTextView);
        private View ClickAreaView => FindViewById<View>(Resource.Id.Selector_Broker_View);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IBrokerViewModel>, IBrokerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            bindingSet.BindClick(ClickAreaView, vm => vm.InfoTooltipCommand)
                .BindText(BrokerNameTextView, vm => vm.Name)
                .BindText(PlantStatusTitleTextView, vm => vm.PlantStatusTitle);
        }
    }
}
