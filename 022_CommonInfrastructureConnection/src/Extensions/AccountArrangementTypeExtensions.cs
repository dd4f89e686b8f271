/*
 * Converts the domain account arrangement type into the two proto account-type enums: ToProto
 * produces ProtoAccountType and ToProtoCH produces ProtoCHTraderAccountType. Both map Hedging to
 * HEDGED and Netting to NETTED.
 */
using System;
using Core.Connection.Protobuf.CId.Messages;
using Common.Domain.Account;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Connection.Extensions
{
    public static class AccountArrangementTypeExtensions
    {
        /// <summary>
        /// Only Hedging and Netting are mapped; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static ProtoAccountType ToProto(this AccountArrangementType accountArrangementType)
        {
            switch (accountArrangementType)
            {
                case AccountArrangementType.Hedging:
                {
                    return ProtoAccountType.HEDGED;
                }
                case AccountArrangementType.Netting:
                {
                    return ProtoAccountType.NETTED;
                }
            }

            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Both create-account request factories use ToProtoCH to fill AccountType. Like ToProto,
        /// it throws ArgumentOutOfRangeException for any value other than Hedging or Netting, so
        /// such a value stops the request from being built.
        /// </summary>
        public static ProtoCHTraderAccountType ToProtoCH(this AccountArrangementType accountArrangementType)
        {
            switch (accountArrangementType)
            {
                case AccountArrangementType.Hedging:
                {
                    return ProtoCHTraderAccountType.HEDGED;
                }
                case AccountArrangementType.Netting:
                {
                    return ProtoCHTraderAccountType.NETTED;
                }
            }

            throw new ArgumentOutOfRangeException();
        }
    }
}
