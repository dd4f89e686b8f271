/*
 * Shows a checkbox-tree row with a checkbox, a title and a description, bound to a details item
 * view model. The title and description sit in their own text views rather than in the checkbox's
 * text. Taps are taken by a separate touch overlay view, not by the checkbox.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.CheckBoxTree;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
    public class DetailsCheckBoxTreeItemView : BindableConstraintView<DetailsCheckBoxTreeItemView, IDetailsCheckBoxTreeItemViewModel>
    {
        protected override int LayoutId { get; } = Resource.Layout.list_item_symbol_checkbox;

        public DetailsCheckBoxTreeItemView(Context context)
            : base(context)
        {
        }

        private CheckBox CheckBox => FindViewById<CheckBox>(Resource.Id.titleCheckBox);
        private TextView TitleText => FindViewById<TextView>(Resource.Id.titleTextView);
        private TextView DescriptionText => FindViewById<TextView>(Resource.Id.descriptionTextView);
        private View TouchOverlay => FindViewById<View>(Resource.Id.touchOverlay);

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<DetailsCheckBoxTreeItemView, IDetailsCheckBoxTreeItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Only the checked state flows to the checkbox itself. The overlay's tap runs the
            // toggle command, and the view model's IsChecked then updates the checkbox.
            bindingSet.BindText(TitleText, vm => vm.Title).BindText(DescriptionText, vm => vm.Description)
                .BindChecked(CheckBox, vm => vm.IsChecked)
                .BindClick(TouchOverlay, vm => vm.ToggleIsCheckedCommand);
        }
    }
}
