/*
 * Displays one partner deal as a row of the partner history list. It binds execution time,
 * account, volume, reward and symbol name to five text views. The time and the two amounts go
 * through converters with fixed format strings, while account and symbol are shown as they are.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.ViewModels;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.History
{
    public class PartnerHistoryRecyclerViewHolder : BaseRecyclerViewHolder<IPartnerDealViewModel>
    {
        #region Constructors

        public PartnerHistoryRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, int? backgroundColorId = null)
            : base(itemView, context)
        {
        }

        #endregion

        #region Overrides
        
        /// <summary>
        /// All five views are looked up first and bound afterwards.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPartnerDealViewModel>, IPartnerDealViewModel> bindingSet)
        {
            var executionTimeTextView = view.FindViewById<TextView>(Resource.Id.ExecutionTimeTextView);
            var accountTextView = view.FindViewById<TextView>(Resource.Id.AccountTextView);
            var volumeTextView = view.FindViewById<TextView>(Resource.Id.VolumeTextView);
            var rewardTextView = view.FindViewById<TextView>(Resource.Id.RewardTextView);
            var symbolNameTextView = view.FindViewById<TextView>(Resource.Id.SymbolNameTextView);

            // StringFormatConverter applies the pattern: day first, then month and four-digit year
            // separated by slashes, then a 24-hour time down to the second.
            bindingSet.BindText(executionTimeTextView, vm => vm.ExecutionTime, StringFormatConverter.Instance, "{0:dd/MM/yyyy HH:mm:ss}");
            bindingSet.BindText(accountTextView, vm => vm.Account);
            // "{0:n2}" groups thousands and keeps two decimals. In an English culture, 1234.5
            // becomes "1,234.50"; the separators follow the current culture. Volume and reward use
            // the same format, so their columns line up.
            bindingSet.BindText(volumeTextView, vm => vm.Volume, DecimalToStringConverter.Instance, "{0:n2}");
            bindingSet.BindText(rewardTextView, vm => vm.Reward, DecimalToStringConverter.Instance, "{0:n2}");
            bindingSet.BindText(symbolNameTextView, vm => vm.SymbolName);
        }

        #endregion
    }
}
