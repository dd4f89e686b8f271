/*
 * Shows one broker entry in the account selector list by binding the item view model's Title into
 * a single text view of the inflated item content.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector.Items;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying.AccountSelector
{
    public class BrokerItemView : BaseListItemView<BrokerItemView, IBrokerAccountSelectorItemViewModel>
    {
        public BrokerItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent, int templateId) : base(context, layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// The getter runs FindViewById on the item's Content on each access; nothing is cached.
        /// </summary>
        private TextView BrokerNameWithPlantStatusTextView => Content.FindViewById<TextView>(Resource.Id.BrokerNameWithPlantStatusTextView);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<BrokerItemView, IBrokerAccountSelectorItemViewModel> bindingSet)
        {
            // Base bindings are added to the same set first, and this item's text binding goes on
            // top of them.
            base.CreateBindings(bindingSet);

            bindingSet.BindText(BrokerNameWithPlantStatusTextView, vm => vm.Title);
        }
    }
}
