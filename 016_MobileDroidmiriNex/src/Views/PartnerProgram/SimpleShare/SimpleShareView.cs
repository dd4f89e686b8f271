/*
 * A full-screen fragment that shows a share link with copy and share buttons and an optional terms
 * label. Its bindings connect the link text and the button taps to the view model's link and
 * commands. Localize sets the fixed button and caption texts.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.PartnerProgram.SimpleShare;

namespace Mobile.Droid.miriNex.Views.PartnerProgram.SimpleShare
{
    [Register("mobile.droid.mirinex.views.partnerprogram.simpleshare.SimpleShareView")]
    public class SimpleShareView : BaseFullScreenFragment<Mobile.ViewModels.PartnerProgram.SimpleShare.SimpleShareViewModel>
    {
        protected override int LayoutId => Resource.Layout.simple_share_view;

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<SimpleShareViewModel>, SimpleShareViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet
                .BindText(LinkTextInput, vm => vm.Link)
                .BindClick(CopyButton, vm => vm.CopyCommand)
                .BindClick(ShareButton, vm => vm.ShareCommand)
                .BindVisibility(TermsLabel, vm => vm.TermsHyperlinkViewModel, NullToGoneNotNullToVisibleConverter.Instance)
                .BindClick(TermsLabel, vm => vm.TermsHyperlinkViewModel.Command)
                .BindText(TermsLabel, vm => vm.TermsHyperlinkViewModel.Title);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Only the buttons and the link caption are set here; the terms label text comes from
            // the binding above.
            CopyButton.Text = MobileStrings.Copy;
            ShareButton.Text = MobileStrings.Share;
            LinkLabel.Text = MobileStrings.ShareLinkTomiriNexAppWithYourFriends;
        }

        /// <summary>
        /// Each property calls FindViewById on every access instead of caching the view, so the
        /// lookups are repeated in both CreateBindings and Localize.
        /// </summary>
        private AppCompatEditText LinkTextInput => FindViewById<AppCompatEditText>(Resource.Id.linkTextInput);
        private ImageTextButton CopyButton => FindViewById<ImageTextButton>(Resource.Id.copyButton);
        private ImageTextButton ShareButton => FindViewById<ImageTextButton>(Resource.Id.shareButton);
        private TextView LinkLabel => FindViewById<TextView>(Resource.Id.linkLabel);
        private TextView TermsLabel => FindViewById<TextView>(Resource.Id.termLabel);
    }
}
