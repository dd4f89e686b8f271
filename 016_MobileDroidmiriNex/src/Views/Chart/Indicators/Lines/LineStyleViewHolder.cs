using Android.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Settings.Parameters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Lines
{
	/// <summary>
	/// Row for the colour of one indicator line: the line's name on a colour picker, whose choice
	/// goes back to the view model.
	/// </summary>
	public class LineStyleViewHolder : BaseRecyclerViewHolder<ColorParameterViewModel>
	{
		public LineStyleViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		private ColorSelectionControl ColorSelectionControl => FindViewById<ColorSelectionControl>(Resource.Id.ColorSelectionControl);

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ColorParameterViewModel>, ColorParameterViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.Bind(ColorSelectionControl)
				.For(control => control.Text)
				.To(vm => vm.Name)
				.OneWay();

			bindingSet.Bind(ColorSelectionControl)
				.For(control => control.Color)
				.To(vm => vm.Color)
				.TwoWay();
		}
	}
}
