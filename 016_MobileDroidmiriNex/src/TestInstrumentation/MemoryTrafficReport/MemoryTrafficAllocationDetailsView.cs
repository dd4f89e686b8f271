/*
 * Full-screen page that lists allocations grouped by stack trace and has three buttons: one
 * toggles whether fully collected entries are shown, one switches the sort order, and one copies
 * to the clipboard. The recycler view is fed from AllocationsByStackTrace and each click runs a
 * view model command. The toggle and sort buttons take their labels from view model state, so only
 * the copy button gets fixed text in Localize.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.MemoryTraffic;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport
{
	public class MemoryTrafficAllocationDetailsView : BaseFullScreenFragment<IMemoryTrafficAllocationDetailsViewModel>
	{
		/// <summary>
		/// Each of these properties calls FindViewById on every access rather than caching the
		/// view.
		/// </summary>
		private DecoratedRecyclerView RecyclerView => this.FindViewById<DecoratedRecyclerView>(Resource.Id.MemoryTrafficReportTestToolAllocationDetails_RecyclerView);
		
		private Button SwitchSortingOrderButton => this.FindViewById<Button>(Resource.Id.MemoryTrafficReportTestToolAllocationDetails_SwitchSortingOrderButton);
		
		private Button ToggleFullyCollectedEntriesButton => this.FindViewById<Button>(Resource.Id.MemoryTrafficReportTestToolAllocationDetails_ToggleFullyCollectedEntriesButton);
		
		private Button CopyToClipboardButton => this.FindViewById<Button>(Resource.Id.MemoryTrafficReportTestToolAllocationDetails_CopyToClipboardButton);

		protected override int LayoutId => Resource.Layout.MemoryTrafficAllocationDetailsView;
		
		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IMemoryTrafficAllocationDetailsViewModel>, IMemoryTrafficAllocationDetailsViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			
			RecyclerView.SetViewHolderCreator((itemView, context) => new MemoryTrafficAllocationByStackTraceViewHolder(itemView, context));
			
			bindingSet
				.BindItemsSource(RecyclerView, vm => vm.AllocationsByStackTrace)
				.BindClick(ToggleFullyCollectedEntriesButton, vm => vm.ToggleDisplayFullyCollectedObjectsCommand)
				.BindText(ToggleFullyCollectedEntriesButton,
					v => v.IsFullyCollectedVisible,
					isVisible => isVisible
						? "hide fully collected"
						: "show fully collected")
				.BindClick(SwitchSortingOrderButton, vm => vm.SwitchSortingOrderCommand)
				.BindText(SwitchSortingOrderButton,
					v => v.SortingOrder,
					order => $"sorted by {order}")
				.BindClick(CopyToClipboardButton, vm => vm.CopyToClipboardCommand);
		}

		protected override void Localize(View view)
		{
			base.Localize(view);
			
			CopyToClipboardButton.Text = "copy";
		}
	}
}
