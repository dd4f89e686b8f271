/*
 * Binds one row of the uploaded-documents list to a single-document view model, showing the
 * document name as the title and a status view that follows the document's validation state.
 * ProfileDocumentUploadFormView installs this holder as the row creator of its document list.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using Mobile.ViewModels.Kyc.Sections.Final;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
    public class DocumentRecyclerViewHolder : BaseRecyclerViewHolder<IKycProfileSingleDocumentViewModel>
    {
        public DocumentRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileSingleDocumentViewModel>,
            IKycProfileSingleDocumentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // All four views are found by id inside the row view. If the layout lacks an id,
            // FindViewById returns null and that binding has no target.
            var titleTextView = view.FindViewById<TextView>(Resource.Id.profile_document_title_text_view);
            var splashImageView = view.FindViewById<ImageView>(Resource.Id.profile_document_splash_view);
            var validDocImageView = view.FindViewById<ImageView>(Resource.Id.profile_document_valid_document_view);
            var progressIndicator = view.FindViewById<ProgressBar>(Resource.Id.profile_document_progress_indicator);

            // The name goes through StringFormatConverter, with the localized upload-document
            // string as the converter parameter. Each status view is bound to the same State but
            // gets a different KycProfileDocumentState parameter: the progress bar gets
            // Unvalidated, the splash image gets Rejected, and the valid-document image gets
            // Validated. Which view shows for a state is decided by the converter comparing State
            // with that parameter.
            bindingSet.BindText(titleTextView, vm => vm.Name, StringFormatConverter.Instance,
                    MobileStrings.ProfileManagement_UploadDocumentName)
                .BindVisibility(progressIndicator, vm => vm.State,
                    EqualToVisibleNotEqualToGoneConverter.Instance, KycProfileDocumentState.Unvalidated)
                .BindVisibility(splashImageView, vm => vm.State,
                    EqualToVisibleNotEqualToGoneConverter.Instance, KycProfileDocumentState.Rejected)
                .BindVisibility(validDocImageView, vm => vm.State,
                    EqualToVisibleNotEqualToGoneConverter.Instance, KycProfileDocumentState.Validated);
        }
    }
}
