/*
 * Binds one warning row in a recycler view. The message fills the text view, and its color comes
 * from a converter that reads the warning view model. The info button is shown according to
 * HasTooltip and runs the tooltip command when tapped.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying;

public class StartCopyingWarningsRecyclerViewHolder : BaseRecyclerViewHolder<IWarningViewModel>
{
    public StartCopyingWarningsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
    }

    private TextView WarningText => FindViewById<TextView>(Resource.Id.WarningText);
    private ImageView InfoButton => FindViewById<ImageView>(Resource.Id.InfoButton);

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IWarningViewModel>, IWarningViewModel> bindingSet)
    {
        bindingSet.BindText(WarningText, vm => vm.Message)
            .BindTextColorResourceId(WarningText, vm => vm, WarningViewModelErrorStateToTextColorIdConverter.Instance)
            .BindVisibility(InfoButton, vm => vm.HasTooltip)
            .BindClick(InfoButton, vm => vm.ShowTooltipCommand);
    }
}
