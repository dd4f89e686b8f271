/*
 * Shows one checkbox-tree row made of a checkbox and an image button, bound to an alias item view
 * model. The checkbox takes its text and checked state from the view model, and tapping it runs
 * the toggle command. The button runs the command that opens the symbol's aliases.
 */
using Android.Content;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.CheckBoxTree;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
    public class AliasCheckBoxTreeItemView : BindableConstraintView<AliasCheckBoxTreeItemView, IAliasCheckBoxTreeItemViewModel>
    {
        protected override int LayoutId => Resource.Layout.list_item_control_tree_alias_symbol_checkbox; 

        public AliasCheckBoxTreeItemView(Context context)
            : base(context)
        {
        }

        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.checkbox);
        private AppCompatImageButton OpenSymbolAliasesImageButton => FindViewById<AppCompatImageButton>(Resource.Id.openSymbolAliasesImageButton);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<AliasCheckBoxTreeItemView, IAliasCheckBoxTreeItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The checked state is bound and the same tap also runs the toggle command, so the
            // view model's IsChecked decides what the checkbox finally shows.
            bindingSet
                .BindText(CheckBox, vm => vm.Title).BindChecked(CheckBox, vm => vm.IsChecked)
                .BindClick(CheckBox, vm => vm.ToggleIsCheckedCommand)
                .BindClick(OpenSymbolAliasesImageButton, vm => vm.OpenSymbolAliasesCommand);
        }
    }
}
