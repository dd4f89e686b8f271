/*
 * Request contract for funds operations: a live withdrawal, a demo withdrawal and a demo deposit.
 * Each takes an amount and a comment and returns a RequestResult that wraps a protobuf response.
 * Readiness comes through IReadyStatusProvider.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;
using Core.Connection.Protobuf.Server.Common;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IFundsManagementRequestService : IReadyStatusProvider
    {
        Task<RequestResult<ProtoWithdrawRes>> SendWithdrawalLiveAsync(decimal amount, string comment);
        Task<RequestResult<ProtoChangeBalanceByTraderRes>> SendWithdrawalDemoAsync(decimal amount, string comment);

        Task<RequestResult<ProtoChangeBalanceByTraderRes>> SendDepositDemoAsync(decimal amount, string comment);
    }
}
