/*
 * Maps a server deal offset to a domain offset. It reports that it can always translate and that
 * it needs no dependencies.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Deals;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof(IProtoDomainOneWayTranslator<ProtoDealOffset, IOffset>), typeof(ITranslator<ProtoDealOffset, IOffset>))]
    public class OffsetTranslator : IProtoDomainOneWayTranslator<ProtoDealOffset, IOffset>, ITranslator<ProtoDealOffset, IOffset>
    {
        public IOffset ToDomain(ProtoDealOffset protoObject)
        {
            // Volume arrives in cents and is converted, while the execution price is copied
            // without rounding.
            return new Offset
            {
                DealId = protoObject.DealId,
                Volume = protoObject.Volume.ToMoneyFromCents(),
                ExecutionPrice = protoObject.ExecutionPrice,
                ExecutionTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoObject.ExecutionTimestamp),
            };
        }

        /// <summary>
        /// Part of the translator contract; this class never raises it, because the answer from
        /// CanTranslate never changes.
        /// </summary>
        public event Action CanTranslateChanged;

        public bool CanTranslate(ProtoDealOffset protoObject)
        {
            return true;
        }

        public void RequestDependencies()
        { }

        /// <summary>
        /// Yields nothing, since no dependency can be missing.
        /// </summary>
        public IEnumerable<string> GetMissingDependenciesForLog(ProtoDealOffset protoObject)
        {
            yield break;
        }
    }
}
