/*
 * Recycler row for an on/off drawing setting: a text view shows the parameter's Name, and a
 * SwitchCompat's checked state is bound to Value.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using AndroidX.AppCompat.Widget;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
	public class DrawingParameterSwitchItemView : BaseRecyclerViewHolder<SwitchBooleanParameterViewModel>
	{
		public DrawingParameterSwitchItemView(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		private SwitchCompat Switch
		{
			get
			{
				return FindViewById<SwitchCompat>(Resource.Id.SwitchView);
			}
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<SwitchBooleanParameterViewModel>, SwitchBooleanParameterViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// The title is looked up once on the row view passed in, while the switch is looked up
			// through the holder each time Switch is read.
			var titleView = view.FindViewById<Android.Widget.TextView>(Resource.Id.NameTextView);

			bindingSet
				.BindText(titleView, vm => vm.Name)
				.BindChecked(Switch, vm => vm.Value);
		}
	}
}
