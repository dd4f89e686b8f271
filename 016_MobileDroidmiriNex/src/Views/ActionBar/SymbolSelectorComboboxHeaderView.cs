/*
 * A header row for the symbol selector combobox that shows an item view model's Title in a single
 * TextView. The constructor is private, so the static factory is the only way to get one. The
 * factory builds the row and runs Initialize before handing it out. CreateBindings adds the title
 * binding on top of whatever the base class binds.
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
    public class SymbolSelectorComboboxHeaderView : BaseListItemView<SymbolSelectorComboboxHeaderView, ISymbolSelectorItemViewModel>
    {
        private SymbolSelectorComboboxHeaderView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, ViewGroup parent,
            int templateId) : base(context, layoutInflaterHolder, dataContext, parent, templateId)
        {
        }

        /// <summary>
        /// Looked up by id inside Content on every access, not cached, so it reflects whatever the
        /// template inflated.
        /// </summary>
        private TextView SymbolSelectorComboboxContent => Content.FindViewById<TextView>(PELLARO.SymbolSelectorComboboxContent);

        public static SymbolSelectorComboboxHeaderView CreateAndInitialize(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, 
            object dataContext, ViewGroup parent, int templateId)
        {
            SymbolSelectorComboboxHeaderView rowView = new SymbolSelectorComboboxHeaderView(context, layoutInflaterHolder, dataContext, parent, templateId);
            // Initialize has to run before the row is returned; callers only ever receive an
            // initialized row.
            rowView.Initialize();

            return rowView;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolSelectorComboboxHeaderView, ISymbolSelectorItemViewModel> bindingSet)
        {
            // Base bindings stay in place; this row only adds the title text.
            base.CreateBindings(bindingSet);

            bindingSet.BindText(SymbolSelectorComboboxContent, vm => vm.Title);
        }
    }
}
