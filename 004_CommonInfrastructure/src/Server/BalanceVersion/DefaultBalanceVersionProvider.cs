/*
 * Returns the balance version field exactly as the server message carries it, for both deposit or
 * withdrawal messages and position-close details. It applies no adjustment, fallback or caching.
 */
namespace Common.Infrastructure.Server.BalanceVersion
{
    using Core.Connection.Protobuf.Server.Common;
    using Core.Container.Attributes;

    /// <summary>
    /// Takes the balance version the server sent with the event.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IBalanceVersionProvider))]
    public class DefaultBalanceVersionProvider : IBalanceVersionProvider
    {
        public long GetBalanceVersion(ProtoDepositWithdraw protoDepositWithdraw)
        {
            return protoDepositWithdraw.BalanceVersion;
        }

        public long GetBalanceVersion(ProtoClosePositionDetail protoClosePositionDetail)
        {
            return protoClosePositionDetail.BalanceVersion;
        }
    }
}
