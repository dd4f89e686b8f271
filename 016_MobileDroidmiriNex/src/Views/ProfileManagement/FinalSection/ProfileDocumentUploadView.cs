/*
 * Holds one document-upload row in the final section list. It shows the row's title, description
 * and optional info button, and passes UploadFormViewModel to a nested
 * ProfileDocumentUploadFormView. When HasErrors is set, the row's background takes the error
 * colour resource and an error message becomes visible.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using MvvmCross.Binding.Bindings.SourceSteps;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
    public class ProfileDocumentUploadView : BaseRecyclerViewHolder<IKycProfileDocumentUploadViewModel>
    {
        public ProfileDocumentUploadView(View itemView, IMvxAndroidBindingContext context) : base(
            itemView, context)
        {
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IKycProfileDocumentUploadViewModel>,
                IKycProfileDocumentUploadViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // This pairs the error colour resource with Android's transparent colour.
            // BoolToResourceConverter picks between the two by HasErrors.
            var translationDescription = new BoolToIntConverterValues(Resource.Color.rndTextDefaultError,
                Android.Resource.Color.Transparent);

            // The info button is bound twice to TitleInfoCommand. One binding runs the command on
            // click. The other shows or hides the button by whether the command can execute.
            bindingSet
                .BindBackgroundResourceId(view, vm => vm.HasErrors, BoolToResourceConverter.Instance, translationDescription)
                .BindDataContext(DocumentUploadForm, model => model.UploadFormViewModel)
                .BindVisibility(ErrorTextView, vm => vm.HasErrors)
                .BindText(Title, vm => vm.Title)
                .BindClick(TitleInfoImageButton, vm => vm.TitleInfoCommand)
                .BindVisibilityFromCommandExecutability(TitleInfoImageButton, vm => vm.TitleInfoCommand)
                .BindText(Description, vm => vm.Description)
                ;
        }

        /// <summary>
        /// The error text is fixed, so it is set here and only its visibility is bound. It uses the
        /// same id that ErrorTextView looks up.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            var locationTextView = view.FindViewById<TextView>(Resource.Id.view_profile_document_upload_error_text_view);
            locationTextView.Text = MobileStrings.ProfileDocumentUploadView_PleaseUploadAValidDocument;
        }

        /// <summary>
        /// These properties search the holder's view on each access. The ids must exist in the
        /// upload row layout, or the property returns null.
        /// </summary>
        private ProfileDocumentUploadFormView DocumentUploadForm => FindViewById<ProfileDocumentUploadFormView>(Resource.Id.item_document_upload_form);

        private TextView ErrorTextView => FindViewById<TextView>(Resource.Id.view_profile_document_upload_error_text_view);

        private TextView Title => FindViewById<TextView>(Resource.Id.view_profile_document_upload_title_text_view);

        private AppCompatImageButton TitleInfoImageButton => FindViewById<AppCompatImageButton>(Resource.Id.view_profile_document_upload_info_button);

        private TextView Description => FindViewById<TextView>(Resource.Id.view_profile_document_upload_description_text_view);
    }
}
