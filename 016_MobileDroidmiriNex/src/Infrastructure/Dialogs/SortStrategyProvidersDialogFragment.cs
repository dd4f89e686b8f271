/*
 * Binds a sort-options dialog fragment to its view model. Three buttons each pick a sort
 * criterion, and a label and an icon button both toggle the direction. Cancel runs through either
 * the cancel button or a touch outside the dialog. The direction icon follows the view model's
 * SortDirection.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.ViewModels.Apps.Copy;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs;

public sealed class SortStrategyProvidersDialogFragment : BaseDialogFragment<SortStrategyProvidersDialogFragmentViewModel>
{
    private TextView DirectionLabel => FindViewById<TextView>(Resource.Id.DirectionLabel);
    private TextView Title => FindViewById<TextView>(Resource.Id.Title);
    private ImageButton ChangeDirectionButton => FindViewById<ImageButton>(Resource.Id.ChangeDirectionButton);
    private Button RoiButton => FindViewById<Button>(Resource.Id.RoiButton);
    private Button CopiersButton => FindViewById<Button>(Resource.Id.CopiersButton);
    private Button CopyingCapitalButton => FindViewById<Button>(Resource.Id.CopyingCapitalButton);
    private AndroidX.AppCompat.Widget.AppCompatButton CancelButton => FindViewById<AndroidX.AppCompat.Widget.AppCompatButton>(Resource.Id.CancelButton);
    protected override bool IsTouchOutsideCancelable => true;

    protected override int LayoutId => Resource.Layout.SortStrategyProvidersDialogFragment;

    protected override void Localize(View view)
    {
        base.Localize(view);

        // The direction label is built by formatting the localized direction word into the
        // localized with-colon pattern. The ROI button text is a fixed literal, not a localized
        // string.
        DirectionLabel.Text = string.Format(MobileStrings._0_WithColon, MobileStrings.Direction);
        RoiButton.Text = "ROI";
        CopiersButton.Text = MobileStrings.Copiers;
        CopyingCapitalButton.Text = MobileStrings.Copying_Capital_Live;
        CancelButton.Text = MobileStrings.Cancel;
        Title.Text = MobileStrings.SortBy;
    }

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<SortStrategyProvidersDialogFragmentViewModel>, SortStrategyProvidersDialogFragmentViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // Ascending selects the ascending icon, and any other SortDirection value selects the
        // descending one. The label and the icon button share ToggleDirectionCommand, so either
        // one flips the direction.
        bindingSet
            .BindDrawableId(ChangeDirectionButton, vm => vm.SortDirection, value => value == SortDirection.Ascending ? Resource.Drawable.ic_sort_ascending : Resource.Drawable.ic_sort_descending)
            .BindClick(DirectionLabel, vm => vm.ToggleDirectionCommand)
            .BindClick(ChangeDirectionButton, vm => vm.ToggleDirectionCommand)
            .BindClick(RoiButton, vm => vm.SortByRoiCommand)
            .BindClick(CopiersButton, vm => vm.SortByCopiersCommand)
            .BindClick(CopyingCapitalButton, vm => vm.SortByCopyingCapitalCommand)
            .BindClick(CancelButton, vm => vm.CancelCommand);

        // Touching outside is bound as a target named TouchedOutside on the fragment itself and
        // runs the same cancel command as the cancel button.
        bindingSet
            .Bind<SortStrategyProvidersDialogFragment>(this)
            .For("TouchedOutside")
            .To(vm => vm.CancelCommand);
    }
}
