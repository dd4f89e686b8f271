/*
 * Shows a full-screen form where the user turns a copy-trading equity stop loss on or off and
 * picks its level. CreateBindings ties a switch, a numeric field and a slider to the view model.
 * The field and the slider both edit EquityLevel, and the level controls appear only while the
 * stop loss is active. Localize fills the fixed texts and builds a worked example with a bold
 * prefix. Prebind disables Apply before use.
 */
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.SetEquityStopLoss
{
    public class SetEquityStopLossView : BaseFullScreenFragment<ISetEquityStopLossViewModel>
    {
        protected override int LayoutId => Resource.Layout.SetEquityStopLossView;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ISetEquityStopLossViewModel>, ISetEquityStopLossViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The switch, the prompt text and the group all follow IsStopLossActive, so switching
            // off hides the prompt and the level controls together.
            bindingSet.BindClick(Apply, vm => vm.ApplyCommand)
                .BindChecked(IsActiveSwitch, vm => vm.IsStopLossActive)
                .BindVisibility(StopCopyingIfEquityDropsToTextView, vm => vm.IsStopLossActive)
                .BindVisibility(EnabledStopLossGroup, vm => vm.IsStopLossActive)
                .BindText(DepositAssetNameTextView, vm => vm.CurrencyNameViewModel.Value)
                .BindNumericWithValidationAndFormat(EquityNumericControl, vm => vm.EquityLevel, vm => vm.CurrencyDigitsViewModel.Value)
                .BindProperty(Slider, v => v.Value, vm => vm.EquityLevel, null, null, null, MvxBindingMode.TwoWay)
                .BindProperty(Slider, v => v.MaxValue, vm => vm.MaxEquityStopLoss, null, null, null, MvxBindingMode.OneWay);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            Apply.Text = LocalizedStrings.MobileStrings.Apply;
            IsActiveSwitch.Text = LocalizedStrings.MobileStrings.EquityStopLoss;
            StopCopyingIfEquityDropsToTextView.Text = LocalizedStrings.MobileStrings.StopCopyingIfEquityDropsToColon;
            DescriptionTextView.Text = LocalizedStrings.MobileStrings.EquityStopLossDescription;
            // The example is a spanned string, so it goes into TextFormatted rather than Text to
            // keep its bold part.
            ExampleTextView.TextFormatted = GetFormattedExampleText();
        }

        public override bool Prebind(ISetEquityStopLossViewModel viewModel)
        {
            base.Prebind(viewModel);

            // Apply starts disabled, and the base result is ignored because true is always
            // returned.
            Apply.Enabled = false;

            return true;
        }

        private static SpannableStringBuilder GetFormattedExampleText()
        {
            var example = new SpannableStringBuilder(LocalizedStrings.MobileStrings.ExampleColon);
            // Bold covers only the prefix; ExclusiveExclusive stops text appended later from
            // inheriting the style.
            example.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, example.Length(), SpanTypes.ExclusiveExclusive);
            example.Append(" ");
            // The figures use a no-break space (U+00A0) as thousands separator so a number is not
            // split across lines. They form one consistent case: with a balance of 10 000 and a
            // level of 9 000, the amount at risk is 10 000 − 9 000 = 1 000.
            example.Append(string.Format(LocalizedStrings.MobileStrings.IfYourAccountBalanceIs_0_AndYouSetYourEquitySettingTo_1_AllCopyingWillStopAndCopiedPositionsWillBeClosedWhenYourEquityDropsTo_2_InThisCaseYouWillBeRisking_3, "10\u00A0000", "9\u00A0000", "9\u00A0000", "1\u00A0000"));

            return example;
        }

        /// <summary>
        /// Each property looks up its view again on every access rather than caching it.
        /// </summary>
        private Button Apply => FindViewById<Button>(Resource.Id.Apply);
        private SwitchCompat IsActiveSwitch => FindViewById<SwitchCompat>(Resource.Id.IsActiveSwitch);
        private TextView StopCopyingIfEquityDropsToTextView => FindViewById<TextView>(Resource.Id.StopCopyingIfEquityDropsToTextView);
        private TextView DepositAssetNameTextView => FindViewById<TextView>(Resource.Id.DepositAssetNameTextView);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.DescriptionTextView);
        private TextView ExampleTextView => FindViewById<TextView>(Resource.Id.ExampleTextView);
        private NumericControl EquityNumericControl => FindViewById<NumericControl>(Resource.Id.EquityNumericControl);
        private Slider Slider => FindViewById<Slider>(Resource.Id.Slider);
        private Group EnabledStopLossGroup => FindViewById<Group>(Resource.Id.EnabledStopLossGroup);
    }
}
