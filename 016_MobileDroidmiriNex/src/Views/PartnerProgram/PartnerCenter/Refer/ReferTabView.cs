/*
 * Builds the refer tab of the partner center from two blocks: a request block for asking to become
 * a partner, and a referral-link block with copy, share and terms controls. The request controls
 * share one IsVisible flag from BecomePartnerViewModel, and most link controls share one from
 * ReferralShareLinkViewModel. Localize sets fixed button and label text, while CreateBindings
 * wires text, color, clicks and visibility. Every control is reached through a property that
 * repeats the view lookup by id on each read.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.PartnerCenter.Refer
{
    public class ReferTabView : BaseFullScreenFragment<ReferTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.PartnerProgram_Partner_Center_Refer;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ReferTabViewModel>, ReferTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The description and the request button follow the same flag, so the request block
            // shows or hides as one unit.
            bindingSet.BindVisibility(RequestDescriptionLabel, vm => vm.BecomePartnerViewModel.IsVisible);
            bindingSet.BindVisibility(RequestButton, vm => vm.BecomePartnerViewModel.IsVisible);

            bindingSet.BindClick(RequestButton, vm => vm.BecomePartnerViewModel.RequestCommand);
            bindingSet.BindText(RequestDescriptionLabel, vm => vm.BecomePartnerViewModel.Description);

            // The description's color is chosen from IsIBRequestSent through
            // BoolToErrorColorConverter. The same label can therefore change color depending on
            // whether the request has been sent.
            bindingSet.BindTextColorResourceId(RequestDescriptionLabel, vm => vm.BecomePartnerViewModel.IsIBRequestSent, BoolToErrorColorConverter.Instance);

            // The link, copy button, share button, link label and web-version note all follow
            // ReferralShareLinkViewModel.IsVisible. A control added to this block needs the same
            // binding to hide with the rest.
            bindingSet.BindText(LinkTextView, vm => vm.ReferralShareLinkViewModel.Link);
            bindingSet.BindVisibility(LinkTextView, vm => vm.ReferralShareLinkViewModel.IsVisible);
            bindingSet.BindClick(CopyButton, vm => vm.ReferralShareLinkViewModel.CopyCommand);
            bindingSet.BindVisibility(CopyButton, vm => vm.ReferralShareLinkViewModel.IsVisible);
            bindingSet.BindClick(ShareButton, vm => vm.ReferralShareLinkViewModel.ShareCommand);
            bindingSet.BindVisibility(ShareButton, vm => vm.ReferralShareLinkViewModel.IsVisible);
            bindingSet.BindVisibility(LinkLabel, vm => vm.ReferralShareLinkViewModel.IsVisible);
            bindingSet.BindVisibility(CheckWebOrDesktopVersionTextView, vm => vm.ReferralShareLinkViewModel.IsVisible);

            bindingSet.BindClick(TermsTextView, vm => vm.ReferralShareLinkViewModel.TermsHyperlinkViewModel.Command);
            bindingSet.BindText(TermsTextView,
                vm => vm.ReferralShareLinkViewModel.TermsHyperlinkViewModel.Title);
            // Terms visibility depends only on whether TermsHyperlinkViewModel is null, not on the
            // block's IsVisible flag. The terms title and click command above both read through
            // that same object.
            bindingSet.BindVisibility(TermsTextView, vm => vm.ReferralShareLinkViewModel.TermsHyperlinkViewModel, NullToGoneNotNullToVisibleConverter.Instance);
        }

        /// <summary>
        /// Only fixed captions are set here. The request description, the link and the terms title
        /// come from the view model, so they are bound in CreateBindings instead.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            CopyButton.Text = LocalizedStrings.MobileStrings.Copy;
            ShareButton.Text = LocalizedStrings.MobileStrings.Share;
            LinkLabel.Text = LocalizedStrings.MobileStrings.SimpleShare_ReferralLinkDescription;
            ShareTextView.Text = LocalizedStrings.MobileStrings.ReferTab_Header;
            RequestButton.Text = LocalizedStrings.MobileStrings.Request;
            CheckWebOrDesktopVersionTextView.Text = LocalizedStrings.MobileStrings.ShareLinkViewModel_ForMoreInformationCheckWebVersion;
        }


        #region Link properties

        /// <summary>
        /// Each property calls FindViewById on every get rather than caching the result. Several
        /// bindings reading the same property repeat the lookup each time.
        /// </summary>
        private TextView RequestDescriptionLabel
        {
            get => FindViewById<TextView>(Resource.Id.RequestDescriptionLabel);
        }

        private ImageTextButton RequestButton
        {
            get => FindViewById<ImageTextButton>(Resource.Id.RequestButton);
        }

        private TextView LinkTextView
        {
            get => FindViewById<TextView>(Resource.Id.linkTextView);
        }

        private ImageTextButton CopyButton
        {
            get => FindViewById<ImageTextButton>(Resource.Id.copyButton);
        }

        private ImageTextButton ShareButton
        {
            get => FindViewById<ImageTextButton>(Resource.Id.shareButton);
        }

        private TextView LinkLabel
        {
            get => FindViewById<TextView>(Resource.Id.linkLabel);
        }

        private TextView TermsTextView
        {
            get => FindViewById<TextView>(Resource.Id.termsTextView);
        }

        private TextView CheckWebOrDesktopVersionTextView
        {
            get => FindViewById<TextView>(Resource.Id.checkWebOrDesktopVersionTextView);
        }

        #endregion Link properties

        #region ShareLink properties

        private TextView ShareTextView
        {
            // The id refer_text does not match the property name. This view is the tab's header
            // text, set in Localize.
            get => FindViewById<TextView>(Resource.Id.refer_text);
        }

        #endregion ShareLink properties
    }
}
