/*
 * Reads a balance version as a long from either a deposit-withdraw message or a
 * close-position-detail proto message.
 */
namespace Common.Infrastructure.Server.BalanceVersion
{
    using Core.Connection.Protobuf.Server.Common;

    public interface IBalanceVersionProvider
    {
        long GetBalanceVersion(ProtoDepositWithdraw protoDepositWithdraw);
        long GetBalanceVersion(ProtoClosePositionDetail protoClosePositionDetail);
    }
}
