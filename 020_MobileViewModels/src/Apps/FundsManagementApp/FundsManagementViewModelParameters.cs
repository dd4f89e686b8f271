/*
 * Carries the amount and the wanted tab for opening the funds screen; the tab defaults to
 * Deposits.
 */
using MvvmCross.Core.ViewModels;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
	public class FundsManagementViewModelParameters : TabbedViewModelInitParameters<FundsManagementTabKind>
	{
		public FundsManagementViewModelParameters()
		{
			DesiredTabKind = FundsManagementTabKind.Deposits;
		}
		
		public decimal Amount { get; set; }
	}
}
