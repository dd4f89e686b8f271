/*
 * Binds one symbol group header row. The title shows the group name and feeds IsExpanded into a
 * custom font-family target binding, the checkbox mirrors IsExpanded, and a tap anywhere on the
 * row runs ToggleIsExpandedCommand.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree.Groups
{
    public class SymbolGroupRecyclerViewHolder : BaseRecyclerViewHolder<ExpandableSymbolsGroupViewModelBase>
    {
        public SymbolGroupRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ExpandableSymbolsGroupViewModelBase>, ExpandableSymbolsGroupViewModelBase> bindingSet)
        {
            var title = view.FindViewById<TextView>(Resource.Id.symbol_group_title);
            bindingSet.BindText(title, model => model.Name);
            // A new TextViewIsSelectedFontFamilyBinding is created for the title, so its font
            // tracks IsExpanded and not any separate selection flag.
            bindingSet.Bind(title)
                .ForTargetBindingFactory(v => new TextViewIsSelectedFontFamilyBinding(v))
                .To(vm => vm.IsExpanded);

            var groupCheckBox = view.FindViewById<CheckBox>(Resource.Id.symbol_group_check_box);
            // The checkbox reflects the expanded state, not whether the group or its symbols are
            // included.
            bindingSet.BindChecked(groupCheckBox, model => model.IsExpanded);

            // The click is bound to the whole row view, so the checkbox and the title share one
            // tap target.
            bindingSet.BindClick(view, model => model.ToggleIsExpandedCommand);
            
            // The base bindings are added after this holder's own bindings.
            base.CreateBindings(view, bindingSet);
        }
    }
}
