/*
 * Hosts the screen for closing positions that match a filter, shown as a full-screen fragment. It
 * hands its own view model to the embedded form view, which binds the filter checkboxes. It also
 * binds the confirm button's caption and click to the view model's close command text and command.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions
{
    public class CloseFilteredPositionsView : BaseFullScreenFragment<ICloseFilteredPositionsViewModel>
    {
        protected override int LayoutId => Resource.Layout.view_close_filtered_positions;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ICloseFilteredPositionsViewModel>, ICloseFilteredPositionsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Passing vm itself as the data context makes the form view bind against this same
            // ICloseFilteredPositionsViewModel instance. That way the filter choices made in the
            // form are the state the close command below sees.
            bindingSet.BindDataContext(CloseFilteredPositionsFormView, vm => vm)
                .BindText(ClosePositionsButton, vm => vm.ClosePositionsCommandText);
            bindingSet.BindClick(ClosePositionsButton, vm => vm.ClosePositionsCommand);
        }

        private Button ClosePositionsButton => FindViewById<Button>(Resource.Id.ClosePositionsButton);

        private CloseFilteredPositionsFormView CloseFilteredPositionsFormView => FindViewById<CloseFilteredPositionsFormView>(Resource.Id.CloseFilteredPositionsFormView);
    }
}
