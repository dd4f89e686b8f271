/*
 * Describes a GSL schedule as a protobuf-net contract: required ScheduleId and Name, a list of
 * ProtoGSLScheduleTier entries, and an optional IsDeleted flag. Id exposes ScheduleId for IId.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Framework.Extension.Connection;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A weekly schedule of guaranteed stop loss charge multipliers.
    /// </summary>
    [ProtoContract]
    public class ProtoGSLSchedule : IExtensible, IId
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"scheduleId")]
        public long ScheduleId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"name")]
        public string Name { get; set; }

        [ProtoMember(3, Name = @"tiers")]
        public List<ProtoGSLScheduleTier> Tiers { get; } = new List<ProtoGSLScheduleTier>();

        /// <summary>
        /// An unset flag reads as false, so a schedule sent without field 4 looks the same as one
        /// sent with IsDeleted false. ResetIsDeleted returns the flag to that unset state.
        /// </summary>
        private bool? __pbn__IsDeleted;
        [ProtoMember(4, Name = @"isDeleted")]
        public bool IsDeleted
        {
            get => __pbn__IsDeleted ?? default;
            set => __pbn__IsDeleted = value;
        }
        public bool ShouldSerializeIsDeleted() => __pbn__IsDeleted != null;
        public void ResetIsDeleted() => __pbn__IsDeleted = null;

        public long Id => ScheduleId;
    }
}
