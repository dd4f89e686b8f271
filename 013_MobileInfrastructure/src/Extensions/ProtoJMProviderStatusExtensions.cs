/*
 * Translates strategy provider statuses from the protocol enum to the domain enum with renamed
 * cases: Updated is Started, NotUpdated is NotStrategyProvider, Blocked is Disabled, and
 * NotActivated keeps its name. Unlisted values throw ArgumentOutOfRangeException.
 */
using System;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Extensions
{
    public static class ProtoJMProviderStatusExtensions
    {
        public static StrategyProviderStatus ToDomain(this ProtoJMProviderStatus protoJMProviderStatus)
        {
            switch (protoJMProviderStatus)
            {
                case ProtoJMProviderStatus.Updated: return StrategyProviderStatus.Started;
                case ProtoJMProviderStatus.NotUpdated: return StrategyProviderStatus.NotStrategyProvider;
                case ProtoJMProviderStatus.NotActivated: return StrategyProviderStatus.NotActivated;
                case ProtoJMProviderStatus.Blocked: return StrategyProviderStatus.Disabled;
                default: throw new ArgumentOutOfRangeException(nameof(protoJMProviderStatus), protoJMProviderStatus, null);
            }
        }
    }
}
