/*
 * Asynchronously turns a protobuf provider item, together with the trader's credentials, into
 * domain copy-strategy event info. All three arguments are annotated as required.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
    public interface IProtoProviderItemTranslator
    {
        Task<ICopyStrategyEventInfo> Translate(
            [NotNull] ProtoProviderItem protoProviderItem,
            [NotNull]ITraderCredentials traderCredentials,
            [NotNull] IPublicCancellationToken cancellationToken);
    }
}
