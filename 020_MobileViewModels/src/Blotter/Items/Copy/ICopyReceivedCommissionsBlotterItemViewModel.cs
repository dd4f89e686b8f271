/*
 * Blotter item for commissions received: received amount, account, description, balance, and
 * management, performance and volume fees. It also carries a single transaction id, the
 * environment type and a command to open the strategy.
 */
using Common.Domain.Account;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Blotter.Items.Copy;

public interface ICopyReceivedCommissionsBlotterItemViewModel : IBlotterItemViewModel
{
	string Title { get; }
	string ReceivedAmount { get; }
	string Account { get; }
	string Description { get; }
	string CurrentBalance { get; }
	string ManagementFee { get; }
	string PerformanceFee { get; }
	string VolumeFee { get; }
	string TransactionId { get; }
	EnvironmentType EnvironmentType { get; }
	IMobileCommand NavigateToStrategyCommand { get; }
}
