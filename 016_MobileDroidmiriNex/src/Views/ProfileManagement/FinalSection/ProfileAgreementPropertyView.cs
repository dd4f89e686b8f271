/*
 * Shows one agreement item as a checkbox with a title, bound to the view model's value and enabled
 * state, plus an info text whose hyperlinks can be tapped. It can be built from code or inflated
 * from XML through the two constructors.
 */
using Android.Content;
using Android.Runtime;
using Android.Text.Method;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Kyc.Properties.Editable.BooleanProperties;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.ProfileManagement.FinalSection
{
    /// <summary>
    /// The registered Java name lets layouts declare this view by its full name.
    /// </summary>
    [Register("mobile.droid.mirinex.views.profilemanagement.finalsection.ProfileAgreementPropertyView")]
    public class ProfileAgreementPropertyView : Controls.BindableView<ProfileAgreementPropertyView, IKycProfileAgreementPropertyViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_profilemanagement_property_agreement;

        public ProfileAgreementPropertyView(Context context) : base(context)
        {
        }

        public ProfileAgreementPropertyView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<ProfileAgreementPropertyView, IKycProfileAgreementPropertyViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            var checkBox = FindViewById<CheckBox>(Resource.Id.view_profile_server_property_checkbox);
            var infoTextView = FindViewById<TextView>(Resource.Id.view_profile_server_property_info_text_view);

            // LinkMovementMethod makes links in the TextView respond to taps. Without it the bound
            // hyperlinks would display but not open.
            infoTextView.MovementMethod = LinkMovementMethod.Instance;

            // The checkbox carries three bindings: Value for its checked state, Title for its text
            // and IsEnabled for whether it accepts input.
            bindingSet
                .BindChecked(checkBox, model => model.Value)
                .BindText(checkBox, model => model.Title)
                .BindEnability(checkBox, model => model.IsEnabled)
                .BindHyperlinks(infoTextView, model => model.Hyperlinks);
        }
    }
}
