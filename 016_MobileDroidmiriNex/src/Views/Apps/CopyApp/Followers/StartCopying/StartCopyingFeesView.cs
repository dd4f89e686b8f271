/*
 * Shows the fees and minimum-investment block of the start-copying screen as a bindable constraint
 * view that inflates its own layout. Each value text view is bound to a preformatted string on the
 * view model. The matching title labels are set from localized strings in Localize instead, so
 * they stay the same when the data context changes. The view holds no state of its own beyond what
 * the base class keeps.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying;

/// <summary>
/// Registers the class with Java under this name, so a layout file can declare the view by that
/// name.
/// </summary>
[Register("mirinex.StartCopyingFeesView")]
public class StartCopyingFeesView : BindableConstraintView<StartCopyingFeesView, IStartCopyingFeesViewModel>
{
    public StartCopyingFeesView(Context context) : base(context)
    {
    }

    /// <summary>
    /// Android's layout inflater calls this two-argument constructor when the view is declared in
    /// XML. The one-argument constructor serves creation from code.
    /// </summary>
    public StartCopyingFeesView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    /// <summary>
    /// The base class reads this layout resource to inflate the view's content.
    /// </summary>
    protected override int LayoutId { get; } = Resource.Layout.view_start_copying_fees;

    /// <summary>
    /// Each of these getters calls FindViewById on every access, so none of them caches a
    /// reference.
    /// </summary>
    private TextView FeesTitle => FindViewById<TextView>(Resource.Id.FeesTitle);
    private TextView MinInvestmentTitle => FindViewById<TextView>(Resource.Id.MinInvestmentTitle);
    private TextView MinInvestmentValue => FindViewById<TextView>(Resource.Id.MinInvestmentValue);
    private TextView PerformanceFeeTitle => FindViewById<TextView>(Resource.Id.PerformanceFeeTitle);
    private TextView PerformanceFeeValue => FindViewById<TextView>(Resource.Id.PerformanceFeeValue);
    private TextView ManagementFeeTitle => FindViewById<TextView>(Resource.Id.ManagementFeeTitle);
    private TextView ManagementFeeValue => FindViewById<TextView>(Resource.Id.ManagementFeeValue);
    private TextView VolumeFeeTitle => FindViewById<TextView>(Resource.Id.VolumeFeeTitle);
    private TextView VolumeFeeValue => FindViewById<TextView>(Resource.Id.VolumeFeeValue);

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<StartCopyingFeesView, IStartCopyingFeesViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The strings arrive already formatted from the view model, and this view only displays
        // them.
        bindingSet.BindText(MinInvestmentValue, vm => vm.MinInvestmentString);
        bindingSet.BindText(PerformanceFeeValue, vm => vm.PerformanceFeeString);
        bindingSet.BindText(ManagementFeeValue, vm => vm.ManagementFeeString);
        // The volume fee row takes its value from CommissionRateString.
        bindingSet.BindText(VolumeFeeValue, vm => vm.CommissionRateString);
    }

    protected override void Localize()
    {
        base.Localize();

        // Only the title labels are localized here; the value labels get their text from the
        // bindings above.
        FeesTitle.Text = MobileStrings.FeesAndConditions;
        MinInvestmentTitle.Text = MobileStrings.MinInvestment;
        PerformanceFeeTitle.Text = MobileStrings.PerformanceFeeColon;
        ManagementFeeTitle.Text = MobileStrings.ManagementFeeColon;
        VolumeFeeTitle.Text = MobileStrings.VolumeFee;
    }
}
