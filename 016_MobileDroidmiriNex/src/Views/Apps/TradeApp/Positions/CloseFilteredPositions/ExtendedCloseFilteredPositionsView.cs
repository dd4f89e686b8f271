/*
 * Full-screen fragment for closing positions filtered by symbol. It hosts a filter form and a
 * symbol search view, each bound to part of the view model, plus a close button.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions;

public class ExtendedCloseFilteredPositionsView : BaseFullScreenFragment<IExtendedCloseFilteredPositionsViewModel>
{
    protected override int LayoutId => Resource.Layout.FragmentExtendedCloseFilteredPositionsView;

    private Button ClosePositionsButton => FindViewById<Button>(Resource.Id.closePositions);

    private CloseFilteredPositionsFormView CloseFilteredPositionsFormView => FindViewById<CloseFilteredPositionsFormView>(Resource.Id.closeFilteredPositionsFormView);

    private SymbolSearchView SymbolSearchView => FindViewById<SymbolSearchView>(Resource.Id.symbolSearchView);

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IExtendedCloseFilteredPositionsViewModel>, IExtendedCloseFilteredPositionsViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // The form gets the whole view model as its context, while the search view gets only the
        // nested symbol search view model.
        bindingSet.BindDataContext(CloseFilteredPositionsFormView, vm => vm);
        bindingSet.BindDataContext(SymbolSearchView, vm => vm.SymbolSearchViewModel);
        // The button caption is bound rather than set in Localize, so it follows
        // ClosePositionsCommandText as the view model changes it.
        bindingSet.BindText(ClosePositionsButton, model => model.ClosePositionsCommandText).
                         BindClick(ClosePositionsButton, model => model.ClosePositionsCommand);
    }
}
