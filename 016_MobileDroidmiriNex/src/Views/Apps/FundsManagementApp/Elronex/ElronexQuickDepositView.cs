/*
 * Full-screen fragment with a single button that shows the view model's Title and runs its Command
 * when tapped.
 */
namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp.Elronex
{
    using Android.Views;
    using Android.Widget;
    using MvvmCross.Binding.BindingContext;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.ViewModels.Apps.FundsManagementApp.Elronex;

    public class ElronexQuickDepositView : BaseFullScreenFragment<ElronexQuickDepositViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_layout_elronex_quick_deposit;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ElronexQuickDepositViewModel>, ElronexQuickDepositViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Both bindings target the same button, so the label and the action come from one view
            // model.
            bindingSet
                .BindClick(QuickDepositButton, model => model.Command)
                .BindText(QuickDepositButton, vm => vm.Title);
        }

        private Button QuickDepositButton => FindViewById<Button>(Resource.Id.quickDepositButton);
    }
}
