/*
 * Blotter item for commissions paid: paid amount, account, description, balance, and management
 * and performance fees. It also carries transaction ids as one string, the environment type, and a
 * details text with a command to open the investment.
 */
using Common.Domain.Account;
using Mobile.Domain.Copy;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Blotter.Items.Copy;

public interface ICopyPaidCommissionsBlotterItemViewModel : IBlotterItemViewModel
{
	string Title { get; }
	string PaidAmount { get; }
	string Account { get; }
	string Description { get; }
	string CurrentBalance { get; }
	string ManagementFee { get; }
	string PerformanceFee { get; }
	string TransactionIds { get; }
	EnvironmentType EnvironmentType { get; }
	IMobileCommand NavigateToInvestmentCommand { get; }
	string ShowDetailsText { get; }
}
