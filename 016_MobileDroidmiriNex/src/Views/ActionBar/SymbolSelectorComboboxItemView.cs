/*
 * A drop-down entry row for the symbol selector combobox that shows an item view model's Title in
 * one TextView. Its shape matches the header row, but it uses its own item content id. The private
 * constructor forces creation through CreateAndInitialize, which initializes the row before
 * returning it. The only binding it adds is the title text.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.SymbolSelector;
using PELLARO = cTrader.Id;

namespace Mobile.Droid.miriNex.Views.ActionBar
{
    public class SymbolSelectorComboboxItemView : BaseListItemView<SymbolSelectorComboboxItemView, ISymbolSelectorItemViewModel>
    {
        private SymbolSelectorComboboxItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent,
            int templateId) : base(context, layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// Resolved inside Content by id each time it is read.
        /// </summary>
        private TextView SymbolSelectorComboboxItemContent => Content.FindViewById<TextView>(PELLARO.SymbolSelectorComboboxItemContent);

        public static SymbolSelectorComboboxItemView CreateAndInitialize(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, 
            object dataContext, ViewGroup parent, int templateId)
        {
            SymbolSelectorComboboxItemView rowView = new SymbolSelectorComboboxItemView(context, layoutInflaterHolder, dataContext, parent, templateId);
            // Callers never see an uninitialized row, because this call precedes the return.
            rowView.Initialize();

            return rowView;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolSelectorComboboxItemView, ISymbolSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The same Title drives both the header and the item rows, so both show identical text
            // for one view model.
            bindingSet.BindText(SymbolSelectorComboboxItemContent, vm => vm.Title);
        }
    }
}
