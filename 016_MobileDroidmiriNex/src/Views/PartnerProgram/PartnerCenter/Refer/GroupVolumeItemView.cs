/*
 * Binds one row of referral group volume. The title and volume text views each show the matching
 * property of the row's view model.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer
{
    public class GroupVolumeItemView : BaseRecyclerViewHolder<IReferralVolumeViewModel>
    {
        public GroupVolumeItemView(View itemView, global::MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context, int? backgroundColorId = null) : base(itemView, context)
        {

        }

        /// <summary>
        /// Only these two bindings are made, and base.CreateBindings is not called here. Both ids
        /// must exist in the row layout for the bindings to have a target.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IReferralVolumeViewModel>, IReferralVolumeViewModel> bindingSet)
        {
            var TitleTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.TitleTextView);
            bindingSet.BindText(TitleTextView, vm => vm.Title);

            var VolumeTextView = view.FindViewById<Android.Widget.TextView>(Resource.Id.VolumeTextView);
            bindingSet.BindText(VolumeTextView, vm => vm.Volume);


        }

    }
}
