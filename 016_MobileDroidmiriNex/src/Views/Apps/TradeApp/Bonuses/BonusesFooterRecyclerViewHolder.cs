/*
 * Shows the bonus summary at the bottom of the bonuses list. Four value text views are bound to
 * totals read through the holder's view model and its BonusesPageViewModel, while four matching
 * title views get localized captions. CreateBindings and Localize each run the base version first
 * and then add their own work.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Android.Widget;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Bonuses
{
    public class BonusesFooterRecyclerViewHolder : BaseRecyclerViewHolder<IMainBonusesTabViewModel>
    {
        public BonusesFooterRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        /// <summary>
        /// Only the values are bound, each through the nested BonusesPageViewModel path. The titles
        /// are set once in Localize, because they do not depend on the view model.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IMainBonusesTabViewModel>, IMainBonusesTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TotalBonusTextView,
                vm => vm.BonusesPageViewModel.TotalBonus);

            bindingSet.BindText(ActiveBonusTextView,
                vm => vm.BonusesPageViewModel.ActiveBonus);

            bindingSet.BindText(RatioTextView,
                vm => vm.BonusesPageViewModel.Ratio);

            bindingSet.BindText(ConvertedTextView,
                vm => vm.BonusesPageViewModel.Converted);
        }

        /// <summary>
        /// These are plain assignments rather than bindings, so each title keeps the string that
        /// MobileStrings returns at the time Localize runs.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);

            TotalBonusTitleTextView.Text = MobileStrings.TotalBonus;
            ActiveBonusTitleTextView.Text = MobileStrings.ActiveBonus;
            RatioTitleTextView.Text = MobileStrings.Ratio;
            ConvertedTitleTextView.Text = MobileStrings.Converted;
        }

        /// <summary>
        /// Each property calls FindViewById on every read, and nothing is cached between reads. The
        /// ids must therefore belong to the layout this holder is created with.
        /// </summary>
        private TextView TotalBonusTitleTextView => FindViewById<TextView>(Resource.Id.totalBonusTitleTextView);
        private TextView TotalBonusTextView => FindViewById<TextView>(Resource.Id.totalBonusTextView);
        private TextView ActiveBonusTitleTextView => FindViewById<TextView>(Resource.Id.activeBonusTitleTextView);
        private TextView ActiveBonusTextView => FindViewById<TextView>(Resource.Id.activeBonusTextView);
        private TextView RatioTitleTextView => FindViewById<TextView>(Resource.Id.ratioTitleTextView);
        private TextView RatioTextView => FindViewById<TextView>(Resource.Id.ratioTextView);
        private TextView ConvertedTitleTextView => FindViewById<TextView>(Resource.Id.convertedTitleTextView);
        private TextView ConvertedTextView => FindViewById<TextView>(Resource.Id.convertedTextView);
    }
}
