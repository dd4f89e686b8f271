/*
 * Binds a group header row of the indicator tree: the name text, a font switch driven by
 * IsExpanded, a checkbox that mirrors IsExpanded, and a click on the whole row that runs
 * ToggleIsExpandedCommand. Expansion state is held by the view model, which this view reads and
 * changes only through the command.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Platform.UI;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Bindings;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using Color = Android.Graphics.Color;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator
{
	public class AddIndicatorGroupViewHolder : BaseRecyclerViewHolder<IAddIndicatorGroupViewModel>
	{
		public AddIndicatorGroupViewHolder(View itemView,
		                                   IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		protected override void CreateBindings(View view,
		                                       MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IAddIndicatorGroupViewModel>, IAddIndicatorGroupViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			var nameTextView = view.FindViewById<TextView>(Resource.Id.nameTextView);
			bindingSet.BindText(nameTextView, vm => vm.Name);

			bindingSet.Bind(nameTextView)
			          .ForTargetBindingFactory(v => new TextViewIsSelectedFontFamilyBinding(v))
			          .To(vm => vm.IsExpanded);

			// OneWay means changes to the checkbox are not written back to IsExpanded; this row
			// changes the state only through the toggle command bound below.
			var isExpandedView = view.FindViewById<CheckBox>(Resource.Id.isExpandedCheckBox);
			bindingSet.BindChecked(isExpandedView, model => model.IsExpanded, MvxBindingMode.OneWay);

			bindingSet.BindClick(view, model => model.ToggleIsExpandedCommand);
		}
	}
}
