/*
 * Converts protobuf blotter items into domain blotter items asynchronously, either one at a time
 * or as a whole array. Both arguments of each overload are annotated as required.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using JetBrains.Annotations;
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators
{
    public interface IProtoBlotterItemTranslator
    {
        Task<IBlotterItem> TranslateAsync(
            [NotNull] ProtoBlotterItem protoItem,
            [NotNull] IPublicCancellationToken cancellationToken);

        /// <summary>
        /// Batch overload: takes an array of protobuf items and yields one array of domain items.
        /// </summary>
        Task<IBlotterItem[]> TranslateAsync(
            [NotNull] ProtoBlotterItem[] protoItems,
            [NotNull] IPublicCancellationToken cancellationToken);
    }
}
