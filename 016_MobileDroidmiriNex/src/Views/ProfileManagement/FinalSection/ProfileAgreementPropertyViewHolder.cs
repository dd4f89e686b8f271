/*
 * Holds one agreement row in the final section list and passes the row's view model, unchanged, to
 * the nested ProfileAgreementPropertyView, which does its own bindings.
 */
using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
    public class ProfileAgreementPropertyViewHolder : BaseRecyclerViewHolder<IKycProfileAgreementPropertyViewModel>
    {
        public ProfileAgreementPropertyViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileAgreementPropertyViewModel>,
                IKycProfileAgreementPropertyViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            var propertyView = view.FindViewById<ProfileAgreementPropertyView>(Resource.Id.item_profile_agreement_property);

            // Binding the data context to the model itself makes the nested view's bindings read
            // from the same agreement view model as this row.
            bindingSet.BindDataContext(propertyView, model => model);
        }
    }
}
