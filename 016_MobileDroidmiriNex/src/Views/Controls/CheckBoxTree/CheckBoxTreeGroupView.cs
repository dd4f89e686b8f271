/*
 * Shows one group of a checkbox tree: a header checkbox for the whole group, a vertical list of
 * child rows and a progress bar. Once the layout is ready, a view factory is installed on the list
 * that picks each row's view from its view model's type. The bindings then feed the group's Items
 * to that list, so every child passes through the factory. The header's tap runs the group toggle
 * command, and the progress bar follows IsUpdating.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.CheckBoxTree;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.CheckBoxTree
{
    /// <summary>
    /// The registered Java name lets layout XML refer to this view, and inflation from XML goes
    /// through the attribute-set constructor below.
    /// </summary>
    [Register("ctrader.CheckBoxTreeGroupView")]
    public class CheckBoxTreeGroupView : BindableConstraintView<CheckBoxTreeGroupView, ICheckBoxTreeGroupViewModel>
    {
        protected override int LayoutId => Resource.Layout.control_tree_checkboxtree_group_view;

        public CheckBoxTreeGroupView(Context context)
            : base(context)
        {
        }

        [UsedImplicitly]
        public CheckBoxTreeGroupView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        private IndeterminateCheckBox TitleCheckBox => FindViewById<IndeterminateCheckBox>(Resource.Id.titleCheckBox);
        private VerticalItemsControl ItemsControl => FindViewById<VerticalItemsControl>(Resource.Id.itemsControl);
        private ProgressBar ProgressBar => FindViewById<ProgressBar>(Resource.Id.ProgressBar);

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // The type checks run in order, so a view model that implements both the alias and the
            // details interface gets the alias row.
            this.ItemsControl.SetViewFactory((vm, context) =>
            {
                if (vm is IAliasCheckBoxTreeItemViewModel aliasCheckBoxTreeItemViewModel)
                {
                    return new AliasCheckBoxTreeItemView(context)
                    {
                        DataContext = aliasCheckBoxTreeItemViewModel
                    };
                }
                else if (vm is IDetailsCheckBoxTreeItemViewModel detailsCheckBoxTreeItemViewModel)
                {
                    return new DetailsCheckBoxTreeItemView(context)
                    {
                        DataContext = detailsCheckBoxTreeItemViewModel
                    };
                }
                else
                {
                    // Every item that is neither an alias nor a details view model gets the simple
                    // row, with its view model cast to the simple interface.
                    return new SimpleCheckBoxTreeItemView(context)
                    {
                        DataContext = vm.CastTo<ISimpleCheckBoxTreeItemViewModel>()
                    };
                }
            });
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CheckBoxTreeGroupView, ICheckBoxTreeGroupViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Items go to the list whose factory was set in OnLayoutReady, and IsUpdating drives
            // only the progress bar.
            bindingSet.BindText(TitleCheckBox, vm => vm.Title).BindChecked(TitleCheckBox, vm => vm.IsChecked)
                .BindClick(TitleCheckBox, vm => vm.ToggleIsCheckedCommand)
                .BindItemsSource(ItemsControl, vm => vm.Items)
                .BindVisibility(ProgressBar, vm => vm.IsUpdating);
        }
    }
}
