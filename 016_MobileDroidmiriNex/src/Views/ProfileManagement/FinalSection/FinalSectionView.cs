/*
 * Shows the last KYC profile step: a warning with a declaration and accept/decline buttons, or,
 * once the warning is hidden, the document-upload heading and a list of upload and agreement
 * items. The base class supplies the layout and the properties list from the two id overrides.
 * CreateBindings then gives that list its template selector and binds it, and Localize fills the
 * fixed texts.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Kyc.Sections.Final;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
    /// <summary>
    /// Register gives the class a fixed Java name, so XML layouts can reference this view by that
    /// name.
    /// </summary>
    [Register("mirinex.FinalSectionView")]
    public class FinalSectionView : ProfileSectionViewBase<FinalSectionView, IFinalSectionViewModel>
    {
        protected override int LayoutId => Resource.Layout.kyc_profile_final_section_view;

        protected override int PropertiesListViewId => Resource.Id.kyc_profile_final_section_properties_list;

        public FinalSectionView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<FinalSectionView, IFinalSectionViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The selector is assigned before the items-source binding is declared. Each item in
            // Properties then resolves to an upload or agreement row through
            // FinalSectionPropertyTemplateSelector.
            PropertiesListView.ItemTemplateSelector = new FinalSectionPropertyTemplateSelector();

            // WarningMessageLayout and UploadDocumentsLayout are bound to the same flag, one
            // inverted, so they swap. When IsWarningMessageInvisible is false the warning shows
            // and the upload heading is hidden. When it is true the reverse holds. The accept and
            // decline commands are how the view model changes the flag.
            bindingSet
                .BindInvertedVisibility(WarningMessageLayout, vm => vm.IsWarningMessageInvisible)
                .BindText(WarningMessageContentTextView, vm => vm.WarningMessageContentText)
                .BindText(WarningMessageDeclarationContentTextView, vm => vm.WarningMessageDeclarationText)
                .BindVisibility(UploadDocumentsLayout, vm => vm.IsWarningMessageInvisible)
                .BindClick(AcceptWarningButton, vm => vm.AcceptWarningCommand)
                .BindClick(DeclineWarningButton, vm => vm.DeclineWarningCommand)
                .BindItemsSource(PropertiesListView, vm => vm.Properties)
                ;
        }

        /// <summary>
        /// Base localization runs first, then the warning titles, the button captions and the
        /// upload description get fixed localized strings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            WarningMessageTitleTextView.Text = MobileStrings.ProfileManagement_PleaseNoteColon;
            WarningMessageDeclarationTitleTextView.Text = MobileStrings.DeclarationColon;
            AcceptWarningButton.Text = MobileStrings.YesContinue;
            DeclineWarningButton.Text = MobileStrings.NoOpenDemoAccount;
            DescriptionTextView.Text = MobileStrings.ProfileManagement_LastStepProvideIdAndResidenceText;
        }
        /// <summary>
        /// Each of these properties calls FindViewById on every access and caches nothing. All ids
        /// must exist in the section layout, or the property returns null.
        /// </summary>
        private Button DeclineWarningButton => FindViewById<Button>(Resource.Id.kyc_profile_final_section_decline_warning_button);

        private Button AcceptWarningButton => FindViewById<Button>(Resource.Id.kyc_profile_final_section_accept_warning_button);

        private View WarningMessageLayout => FindViewById<View>(Resource.Id.kyc_profile_final_section_warning_message_layout);

        private View UploadDocumentsLayout => FindViewById<View>(Resource.Id.kyc_profile_final_section_upload_doc_title_description_layout);

        private TextView WarningMessageDeclarationContentTextView => FindViewById<TextView>(
            Resource.Id.kyc_profile_final_section_warning_message_declaration_content_text_view);

        private TextView WarningMessageDeclarationTitleTextView => FindViewById<TextView>(
            Resource.Id.kyc_profile_final_section_warning_message_declaration_title_text_view);

        private TextView WarningMessageContentTextView => FindViewById<TextView>(Resource.Id.kyc_profile_final_section_warning_message_text_view);

        private TextView WarningMessageTitleTextView => FindViewById<TextView>(Resource.Id.kyc_profile_final_section_warning_message_title_text_view);

        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.kyc_profile_final_section_upload_doc_title_description_text_view);
    }
}
