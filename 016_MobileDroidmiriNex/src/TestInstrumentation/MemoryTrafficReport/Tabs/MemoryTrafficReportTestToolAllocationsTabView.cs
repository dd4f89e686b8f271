/*
 * Allocations tab of the memory traffic report. It lists the view model's Allocations as
 * MemoryTrafficAllocationViewHolder rows and has buttons to toggle fully collected entries, switch
 * the sort order and copy to the clipboard. Clicks go to view model commands. The toggle and sort
 * labels come from view model state, so only the copy label is set in Localize. The binding setup
 * matches the allocation details page, except that rows show one type each rather than one stack
 * trace.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport.Tabs
{
	public class MemoryTrafficReportTestToolAllocationsTabView : TabFragment<IMemoryTrafficReportTestToolAllocationsTabViewModel>
	{
		private DecoratedRecyclerView RecyclerView => this.FindViewById<DecoratedRecyclerView>(Resource.Id.MemoryTrafficReportTestToolAllocationsTab_RecyclerView);
		
		private Button SwitchSortingOrderButton => this.FindViewById<Button>(Resource.Id.MemoryTrafficReportTestToolAllocationsTab_SwitchSortingOrderButton);
		
		private Button ToggleFullyCollectedEntriesButton => this.FindViewById<Button>(Resource.Id.MemoryTrafficReportTestToolAllocationsTab_ToggleFullyCollectedEntriesButton);
		
		private Button CopyToClipboardButton => this.FindViewById<Button>(Resource.Id.MemoryTrafficReportTestToolAllocationsTab_CopyToClipboardButton);

		protected override int LayoutId => Resource.Layout.MemoryTrafficReportTestToolAllocationsTabView;
		
		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IMemoryTrafficReportTestToolAllocationsTabViewModel>, IMemoryTrafficReportTestToolAllocationsTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			
			// Registered before ItemsSource is bound, so the allocation rows are built as
			// MemoryTrafficAllocationViewHolder.
			RecyclerView.SetViewHolderCreator((itemView, context) => new MemoryTrafficAllocationViewHolder(itemView, context));
			
			bindingSet
				.BindItemsSource(RecyclerView, vm => vm.Allocations)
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
