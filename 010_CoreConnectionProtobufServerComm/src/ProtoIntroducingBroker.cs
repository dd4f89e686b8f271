/*
 * Protobuf contract describing an introducing broker's rank state: an optional rank id, a list of
 * rank entries and a required monthly volume. It logs all three, marking whether the rank id was
 * present.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoIntroducingBroker : IExtensible, ILoggableProtoObject
    {
        private int? __pbn__RankId;
        [ProtoMember(1, Name = @"rankId")]
        public int RankId
        {
            get => __pbn__RankId ?? default;
            set => __pbn__RankId = value;
        }
        /// <summary>
        /// The presence check is on the nullable backing field. A rank id explicitly set to 0 still
        /// serializes; an unset one is omitted.
        /// </summary>
        public bool ShouldSerializeRankId() => __pbn__RankId != null;
        public void ResetRankId() => __pbn__RankId = default;

        /// <summary>
        /// The list is get-only and starts empty, so it is never null. Populate it with Add.
        /// </summary>
        [ProtoMember(2, Name = @"rank")]
        public List<ProtoTraderRank> Rank { get; } = new List<ProtoTraderRank>();

        [ProtoMember(3, IsRequired = true, Name = @"monthlyVolumeInUsd")]
        public long MonthlyVolumeInUsd { get; set; }

        /// <summary>
        /// The list is logged through ListProperty; the optional rank id goes with its presence
        /// flag so that an unset id is not shown as 0.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger
            .Property(RankId, ShouldSerializeRankId(), nameof(RankId))
            .Property(MonthlyVolumeInUsd, nameof(MonthlyVolumeInUsd))
            .ListProperty(Rank, nameof(Rank));

        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
