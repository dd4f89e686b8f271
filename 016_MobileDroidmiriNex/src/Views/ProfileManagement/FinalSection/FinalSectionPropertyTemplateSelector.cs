/*
 * Maps the final section's list items to row layouts and view holders. Each item gets an integer
 * view type from its view model interface, and that number is later turned into a layout id and a
 * holder factory. The three lookups share the two constants, so a new item kind needs a case in
 * all three methods. An unmatched view model or number throws ArgumentOutOfRangeException.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
    public class FinalSectionPropertyTemplateSelector : IExtendedTemplateSelector
    {
        /// <summary>
        /// These are arbitrary distinct numbers. They only need to match between GetItemViewType,
        /// GetItemLayoutId and GetViewHolderCreator.
        /// </summary>
        private const int UploadDocumentType = 1;
        private const int AgreementType = 2;

        /// <summary>
        /// The upload check runs first, so a view model that implements both interfaces gets
        /// UploadDocumentType (1).
        /// </summary>
        public int GetItemViewType(object viewModel)
        {
            if (viewModel is IKycProfileDocumentUploadViewModel)
            {
                return UploadDocumentType;
            }
            if (viewModel is IKycProfileAgreementPropertyViewModel)
            {
                return AgreementType;
            }
            // A null view model also reaches this throw, because neither type test matches null.
            // Its message then has no type name.
            throw new ArgumentOutOfRangeException(nameof(viewModel), "Unknown view model type: " +
                                                                     viewModel?.GetType().Name);
        }

        public int GetItemLayoutId(int fromViewType)
        {
            switch (fromViewType)
            {
                case UploadDocumentType:
                    return Resource.Layout.item_uploadable_profile_property_view;

                case AgreementType:
                    return Resource.Layout.profilemanagement_property_agreement;

                default:
                    throw new ArgumentOutOfRangeException(nameof(fromViewType), $"Unexpected view type: {fromViewType}");
            }
        }

        /// <summary>
        /// Type 1 builds a ProfileDocumentUploadView holder and type 2 a
        /// ProfileAgreementPropertyViewHolder. Each factory receives the inflated item view and the
        /// binding context.
        /// </summary>
        public Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType)
        {
            switch (viewType)
            {
                case UploadDocumentType:
                    return (itemView, context) => new ProfileDocumentUploadView(itemView, context);

                case AgreementType:
                    return (itemView, context) => new ProfileAgreementPropertyViewHolder(itemView, context);

                default:
                    throw new ArgumentOutOfRangeException(nameof(viewType), $"Unexpected view type: {viewType}");
            }
        }

        /// <summary>
        /// Rows of both view types return false here.
        /// </summary>
        public bool IsClickable(int viewType)
        {
            return false;
        }
    }
}
