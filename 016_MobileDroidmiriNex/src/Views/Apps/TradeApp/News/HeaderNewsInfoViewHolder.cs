/*
 * Binds one header row of the news list by finding its TimelineTime text view and showing the row
 * view model's Title there.
 */
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Apps.TradeApp.News;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.News
{
    public class HeaderNewsInfoViewHolder : BaseRecyclerViewHolder<HeaderNewsInfoViewModel>
    {
        public HeaderNewsInfoViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Calls the base first so its bindings stay in the set, then adds the single title binding
        /// to the same set.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<HeaderNewsInfoViewModel>, HeaderNewsInfoViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            var timelineTimeTextView = view.FindViewById<TextView>(Resource.Id.TimelineTime);

            bindingSet.BindText(timelineTimeTextView, vm => vm.Title);
        }
    }
}
