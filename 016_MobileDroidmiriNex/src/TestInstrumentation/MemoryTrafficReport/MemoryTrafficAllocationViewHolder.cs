/*
 * Row holder for one allocation entry, showing the type name, allocated, collected and remaining
 * counts beside fixed captions, and a Details button. Captions and the button text are written in
 * Localize. The title and numbers come from bindings to the row's view model. Clicking Details
 * runs that view model's ShowDetailsCommand.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport
{
	public class MemoryTrafficAllocationViewHolder : BaseRecyclerViewHolder<IMemoryTrafficAllocationViewModel>
	{
		public MemoryTrafficAllocationViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}
		
		/// <summary>
		/// Each property searches the item view again on every access. The TextView and
		/// CountTextView pairs form a caption and its value.
		/// </summary>
		private TextView TitleTextView => this.FindViewById<TextView>(Resource.Id.MemoryTrafficReportTestToolAllocationTemplate_TitleTextView);

		private TextView AllocatedTextView => this.FindViewById<TextView>(Resource.Id.MemoryTrafficReportTestToolAllocationTemplate_AllocatedTextView);

		private TextView AllocatedCountTextView => this.FindViewById<TextView>(Resource.Id.MemoryTrafficReportTestToolAllocationTemplate_AllocatedCountTextView);

		private TextView CollectedTextView => this.FindViewById<TextView>(Resource.Id.MemoryTrafficReportTestToolAllocationTemplate_CollectedTextView);

		private TextView CollectedCountTextView => this.FindViewById<TextView>(Resource.Id.MemoryTrafficReportTestToolAllocationTemplate_CollectedCountTextView);

		private TextView RemainingTextView => this.FindViewById<TextView>(Resource.Id.MemoryTrafficReportTestToolAllocationTemplate_RemainingTextView);

		private TextView RemainingCountTextView => this.FindViewById<TextView>(Resource.Id.MemoryTrafficReportTestToolAllocationTemplate_RemainingCountTextView);

		private Button ShowDetailsButton => this.FindViewById<Button>(Resource.Id.MemoryTrafficReportTestToolAllocationTemplate_DetailsButton);

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IMemoryTrafficAllocationViewModel>, IMemoryTrafficAllocationViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			
			bindingSet
				.BindText(TitleTextView, vm => vm.TypeName)
				.BindText(AllocatedCountTextView, vm => vm.TotalAllocations, StringFormatConverter.Instance, "{0}")
				.BindText(CollectedCountTextView, vm => vm.TotalCollections, StringFormatConverter.Instance, "{0}")
				.BindText(RemainingCountTextView, vm => vm.Remaining, StringFormatConverter.Instance, "{0}")
				.BindClick(ShowDetailsButton, vm => vm.ShowDetailsCommand);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);

			// Only the caption views get fixed text here; their count partners stay bound in
			// CreateBindings.
			AllocatedTextView.Text = "Allocated:";
			CollectedTextView.Text = "Collected:";
			RemainingTextView.Text = "Remaining:";

			// The Details label is fixed text; the click itself is bound in CreateBindings.
			ShowDetailsButton.Text = "Details";
		}
	}
}
