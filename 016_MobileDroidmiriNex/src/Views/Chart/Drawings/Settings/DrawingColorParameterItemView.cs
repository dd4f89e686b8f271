/*
 * Recycler row for a color drawing setting: the view model's Name is shown one-way as the
 * control's label. Its Color is bound two-way, so a color picked in the control writes back to the
 * view model.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
	public class DrawingColorParameterItemView : BaseRecyclerViewHolder<ColorParameterViewModel>
	{
		public DrawingColorParameterItemView(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		private ColorSelectionControl ColorSelectionControl
		{
			get
			{
				return FindViewById<ColorSelectionControl>(Resource.Id.ColorSelectionControl);
			}
		}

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

			// The style is applied after the bindings each time CreateBindings runs for this
			// holder.
			ColorSelectionControl.SetStyle(Resource.Style.BigSemiboldGreyscale80Style);
		}
	}
}
