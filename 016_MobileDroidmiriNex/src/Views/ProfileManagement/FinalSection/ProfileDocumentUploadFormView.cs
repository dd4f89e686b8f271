/*
 * Lets the user add documents from the camera or the gallery and lists the documents already
 * added. The two buttons run the view model's take and pick commands. The list is fed from
 * Documents, and each row uses DocumentRecyclerViewHolder.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
    [Register("mobile.droid.mirinex.views.profilemanagement.ProfileDocumentUploadFormView")]
    public class ProfileDocumentUploadFormView : BindableView<ProfileDocumentUploadFormView,
        IKycProfileDocumentUploadFormViewModel>
    {
        public ProfileDocumentUploadFormView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.view_profilemanagement_document_upload;

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<ProfileDocumentUploadFormView, IKycProfileDocumentUploadFormViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            var takePhotoButton = FindViewById<ImageTextButton>(Resource.Id.view_profile_document_upload_camera_button);
            var galleryButton = FindViewById<ImageTextButton>(Resource.Id.view_profile_document_upload_gallery_button);
            var documentListView = FindViewById<DecoratedRecyclerView>(Resource.Id.view_profile_document_upload_list_view);

            // The holder creator is set directly on the list, so every document row is built as a
            // DocumentRecyclerViewHolder, with no template selector.
            documentListView.SetViewHolderCreator((itemView, context) => new DocumentRecyclerViewHolder(itemView, context));
            // The camera button is bound to TakeDocumentCommand and the gallery button to
            // PickDocumentCommand.
            bindingSet
                .BindClick(takePhotoButton, model => model.TakeDocumentCommand)
                .BindClick(galleryButton, model => model.PickDocumentCommand)
                .BindItemsSource(documentListView, vm => vm.Documents);
        }

        /// <summary>
        /// The two button captions are set before base.Localize runs, unlike the other views here,
        /// which call the base first.
        /// </summary>
        protected override void Localize()
        {
            FindViewById<ImageTextButton>(Resource.Id.view_profile_document_upload_camera_button).Text =
                MobileStrings.TakePhoto;
            FindViewById<ImageTextButton>(Resource.Id.view_profile_document_upload_gallery_button).Text = MobileStrings.Gallery;
            base.Localize();
        }
    }
}
