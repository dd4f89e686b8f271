/*
 * List row for one selectable symbol: a checkbox plus a label showing the symbol name with its
 * position count.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions;

public class SymbolRecyclerViewHolder : BaseRecyclerViewHolder<ISelectableSymbolViewModel>
{
    public SymbolRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
    }

    private CheckBox SymbolCheckBox => FindViewById<CheckBox>(Resource.Id.symbolName);

    private TextView SymbolNameWithPositionsCountTextView => FindViewById<TextView>(Resource.Id.symbolNameWithPositionsCount);

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISelectableSymbolViewModel>, ISelectableSymbolViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // Two-way binding lets a tap on the checkbox write IsSelected directly, unlike the
        // all-symbols header, which routes taps through a command.
        bindingSet.BindChecked(SymbolCheckBox, model => model.IsSelected, MvxBindingMode.TwoWay);
        // A tap on the label runs ToggleSelectedCommand, so tapping anywhere on the row toggles
        // the symbol.
        bindingSet.BindClick(SymbolNameWithPositionsCountTextView, model => model.ToggleSelectedCommand).
                         BindText(SymbolNameWithPositionsCountTextView, model => model.SymbolNameWithPositionsCount);
    }
}
