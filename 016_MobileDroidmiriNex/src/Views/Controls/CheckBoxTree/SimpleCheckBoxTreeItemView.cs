/*
 * Shows one checkbox row of a checkbox tree, bound to an ISimpleCheckBoxTreeItemViewModel through
 * the SimpleCheckBoxTreeItemView layout.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Controls.CheckBoxTree;
using JetBrains.Annotations;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
    public class SimpleCheckBoxTreeItemView : BindableConstraintView<SimpleCheckBoxTreeItemView, ISimpleCheckBoxTreeItemViewModel>
    {
        public SimpleCheckBoxTreeItemView(Context context) : base(context)
        {
        }

        protected override int LayoutId => Resource.Layout.SimpleCheckBoxTreeItemView;

        protected override void CreateBindings([NotNull] MvxFluentBindingDescriptionSet<SimpleCheckBoxTreeItemView, ISimpleCheckBoxTreeItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(CheckBox, vm => vm.Title)
                .BindChecked(CheckBox, vm => vm.IsChecked, MvxBindingMode.OneWay)
                .BindClick(CheckBox, vm => vm.ToggleIsCheckedCommand);
        }

        [NotNull]
        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.CheckBox);
    }
}
