/*
 * Binds one rank row. The name and commission text follow the rank's view model, and a level
 * marker image's visibility follows whether that rank is selected.
 */
using Android.Views;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer
{
    public class RanksCollectionItemRecyclerViewHolder : BaseRecyclerViewHolder<ITraderRankViewModel>
    {
        public RanksCollectionItemRecyclerViewHolder(View itemView, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context, int? backgroundColorId = null) : base(itemView, context)
        { }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ITraderRankViewModel>, ITraderRankViewModel> bindingSet)
        {
            var nameTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.nameTextView);
            bindingSet.BindText(nameTextView, vm => vm.Name);

            var commissionTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.commissionTextView);
            bindingSet.BindText(commissionTextView, vm => vm.Commission);

            var levelImageView = view.FindViewById<Android.Widget.ImageView>(Resource.Id.levelImageView);
            // The marker's visibility is driven by IsSelected through the converter. It changes
            // whenever selection changes in the view model, without the row being rebound.
            bindingSet.BindVisibility(levelImageView, vm => vm.IsSelected, TrueToVisibleFalseToInvisibleConverter.Instance);

        }
    }
}
