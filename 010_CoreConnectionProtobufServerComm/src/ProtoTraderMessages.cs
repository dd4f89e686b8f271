/*
 * Declares protobuf-net contracts for trader-related server messages. These are logon and logout
 * events, a session list request/response, a lookup of a trader by login, a time-ranged
 * introduced-trader query with a paged response, and an equity threshold request/response. Every
 * class uses the same payload-type pattern: a nullable backing field whose getter falls back to a
 * per-class constant, and which is only written when explicitly assigned. The logon and logout
 * events double as change events on ProtoTraderSessionInfo, as a create carrying the session and a
 * delete keyed by session id. Optional scalar fields use nullable backing fields so that "absent"
 * can be told apart from zero or false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using Core.Framework.Extension.Connection;

// ReSharper disable InconsistentNaming

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Reported as a create-type change event whose item and id both come from TradeSessionInfo.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class ProtoTraderLogonEvent : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoObjectChangedEvent<ProtoTraderSessionInfo>
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRADER_LOGON_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_LOGON_EVENT;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// IsRequired makes protobuf-net always emit this field rather than skipping it when it
        /// holds a default.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = "tradeSessionInfo")]
        public ProtoTraderSessionInfo TradeSessionInfo { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(TradeSessionInfo, nameof(TradeSessionInfo));

        /// <summary>
        /// Reads through Item, so it throws NullReferenceException if TradeSessionInfo was never
        /// set.
        /// </summary>
        public long Id => Item.Id;
        public ProtoTraderSessionInfo Item => TradeSessionInfo;
        public ProtoCrudOperation Operation => ProtoCrudOperation.PROTO_CREATE;
    }

    /// <summary>
    /// Reported as a delete-type change event keyed by SessionId; it carries no session object.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class ProtoTraderLogoutEvent : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IProtoObjectChangedEvent<ProtoTraderSessionInfo>
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Nullable so an unset trader id can be distinguished from an explicit 0. The property
        /// getter still reports 0 in both cases.
        /// </summary>
        private ulong? __pbn__TraderId;
        /// <summary>
        /// Same presence tracking for IsOnline, so false and "not sent" stay distinguishable.
        /// </summary>
        private bool? __pbn__IsOnline;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRADER_LOGOUT_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_LOGOUT_EVENT;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"sessionId")]
        public ulong SessionId { get; set; }

        [global::ProtoBuf.ProtoMember(3, Name = @"traderId")]
        public ulong TraderId { get => __pbn__TraderId.GetValueOrDefault(); set => __pbn__TraderId = value; }

        /// <summary>
        /// The only way to tell an absent TraderId from a real 0, since the getter hides the
        /// difference.
        /// </summary>
        public bool ShouldSerializeTraderId() => __pbn__TraderId != null;

        public void ResetTraderId() => __pbn__TraderId = null;

        [global::ProtoBuf.ProtoMember(4, Name = @"isOnline")]
        public bool IsOnline { get => __pbn__IsOnline.GetValueOrDefault(); set => __pbn__IsOnline = value; }

        public bool ShouldSerializeIsOnline() => __pbn__IsOnline != null;

        public void ResetIsOnline() => __pbn__IsOnline = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// SessionId is logged unconditionally because it is required. The optional fields pass
        /// their ShouldSerialize flag alongside the value, so the logger can tell an unset field
        /// from a default one.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(SessionId, nameof(SessionId))
                .Property(IsOnline, ShouldSerializeIsOnline(), nameof(IsOnline))
                .Property(TraderId, ShouldSerializeTraderId(), nameof(TraderId));
        }

        /// <summary>
        /// Checked conversion: a SessionId above long.MaxValue, for example 9223372036854775808,
        /// throws OverflowException instead of becoming a negative id.
        /// </summary>
        public long Id => checked((long)SessionId);
        /// <summary>
        /// Null because a delete event identifies the session only by Id.
        /// </summary>
        public ProtoTraderSessionInfo Item => null;
        public ProtoCrudOperation Operation => ProtoCrudOperation.PROTO_DELETE;
    }

    /// <summary>
    /// Carries nothing but the payload type; the request itself is the whole query.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class ProtoTraderSessionInfoListReq : global::ProtoBuf.IExtensible, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRADER_SESSION_INFO_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_SESSION_INFO_LIST_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;


        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    [ProtoBuf.ProtoContract]
    public class ProtoTraderSessionInfoListRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRADER_SESSION_INFO_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_SESSION_INFO_LIST_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;


        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        [global::ProtoBuf.ProtoMember(2, Name = @"traderSessionInfo")]
        public List<ProtoTraderSessionInfo> TraderSessionInfo { get; } = new List<ProtoTraderSessionInfo>();

        /// <summary>
        /// LogItems asks the logger to write out each session entry.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger.ListProperty(TraderSessionInfo, nameof(TraderSessionInfo), ListPropertyOptions.LogItems);
    }

    /// <summary>
    /// Asks for one trader identified by its numeric login, answered by ProtoTraderByLoginRes.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class ProtoTraderByLoginReq : global::ProtoBuf.IExtensible, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRADER_BY_LOGIN_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_BY_LOGIN_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required, so it is always written, even when the login is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"login")]
        public ulong Login { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    [ProtoBuf.ProtoContract]
    public class ProtoTraderByLoginRes : global::ProtoBuf.IExtensible, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRADER_BY_LOGIN_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_BY_LOGIN_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Required in the response, so a serialized response always includes a trader field.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = "trader")]
        public ProtoTrader Trader { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    /// <summary>
    /// Asks for introduced traders within a time window. The raw wire fields are epoch
    /// milliseconds, and IRangeable&lt;DateTime&gt; is satisfied through the From and To wrappers.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class ProtoIntroducedTraderListReq : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IRangeable<DateTime>
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;
        private long? __pbn__StartDate;
        private long? __pbn__EndDate;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_INTRODUCED_TRADER_LIST_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_INTRODUCED_TRADER_LIST_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Millisecond timestamp from 1970, per the UnixTimeFormatHelper conversions in From and
        /// To.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"fromTime")]
        public long FromTime { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"toTime")]
        public long ToTime { get; set; }

        /// <summary>
        /// StartDate and EndDate are optional fields separate from FromTime and ToTime. Neither
        /// From, To nor Log reads them, so setting the DateTime range does not touch them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"startDate")]
        public long StartDate { get => __pbn__StartDate.GetValueOrDefault(); set => __pbn__StartDate = value; }

        public bool ShouldSerializeStartDate() => __pbn__StartDate != null;

        public void ResetStartDate() => __pbn__StartDate = null;

        [global::ProtoBuf.ProtoMember(5, Name = @"endDate")]
        public long EndDate { get => __pbn__EndDate.GetValueOrDefault(); set => __pbn__EndDate = value; }

        public bool ShouldSerializeEndDate() => __pbn__EndDate != null;

        public void ResetEndDate() => __pbn__EndDate = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Converts on every access, with no cached DateTime. Assigning From overwrites FromTime
        /// with the value's millisecond count from 1970.
        /// </summary>
        public DateTime From
        {
            get => Core.Framework.Extension.Time.UnixTimeFormatHelper.GetDateTimeFromMilliseconds(FromTime);
            set => FromTime = Core.Framework.Extension.Time.UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value);
        }

        /// <summary>
        /// Mirrors From for the end of the range, backed by ToTime.
        /// </summary>
        public DateTime To
        {
            get => Core.Framework.Extension.Time.UnixTimeFormatHelper.GetDateTimeFromMilliseconds(ToTime);
            set => ToTime = Core.Framework.Extension.Time.UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(value);
        }

        /// <summary>
        /// Logs only the raw millisecond bounds, not the optional StartDate and EndDate.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(FromTime, nameof(FromTime)).Property(ToTime, nameof(ToTime));
    }

    /// <summary>
    /// One chunk of a paged answer. HasMore tells the caller whether further chunks follow, and
    /// Items exposes the traders through IChunkyListResponse.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class ProtoIntroducedTraderListRes : global::ProtoBuf.IExtensible, IHasPayloadType, ILoggableProtoObject, IChunkyListResponse<ProtoIntroducedTrader>
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_INTRODUCED_TRADER_LIST_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_INTRODUCED_TRADER_LIST_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Field numbers are independent of declaration order: HasMore is tag 3 while Traders,
        /// declared below, is tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"hasMore")]
        public bool HasMore { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        [global::ProtoBuf.ProtoMember(2, Name = @"traders")]
        public List<ProtoIntroducedTrader> Traders { get; } = new List<ProtoIntroducedTrader>();

        /// <summary>
        /// Returns the same list instance as Traders, so changes made through Items are seen in
        /// Traders and are serialized.
        /// </summary>
        public IList<ProtoIntroducedTrader> Items => Traders;

        /// <summary>
        /// Uses ListPropertyOptions.Default for the traders, unlike the LogItems option used by the
        /// other list responses.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(HasMore, nameof(HasMore)).ListProperty(Traders, nameof(Traders), ListPropertyOptions.Default);
    }

    /// <summary>
    /// Asks for a trader's equity threshold, optionally naming which threshold through ThresholdId.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class ProtoGetEquityThresholdReq : global::ProtoBuf.IExtensible, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Null means unset; the getter then reports "default". Explicitly assigning "default"
        /// makes ShouldSerializeThresholdId true, so the string is sent even though it equals the
        /// fallback.
        /// </summary>
        private string __pbn__ThresholdId;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_EQUITY_THRESHOLD_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_EQUITY_THRESHOLD_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Signed long here, while other trader ids in this file are ulong.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"traderId")]
        public long TraderId { get; set; }

        [global::ProtoBuf.ProtoMember(3, Name = @"thresholdId"), global::System.ComponentModel.DefaultValue("default")]
        public string ThresholdId { get => __pbn__ThresholdId ?? ("default"); set => __pbn__ThresholdId = value; }

        public bool ShouldSerializeThresholdId() => __pbn__ThresholdId != null;

        public void ResetThresholdId() => __pbn__ThresholdId = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }

    /// <summary>
    /// Answer to ProtoGetEquityThresholdReq; besides the payload type it declares only the optional
    /// margin level threshold.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class ProtoGetEquityThresholdRes : global::ProtoBuf.IExtensible, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private ProtoCSPayloadType? __pbn__PayloadType;
        /// <summary>
        /// Nullable so an unsent threshold can be told from an explicit 0.0 through
        /// ShouldSerializeMarginLevelThreshold.
        /// </summary>
        private double? __pbn__MarginLevelThreshold;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType"), global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GET_EQUITY_THRESHOLD_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GET_EQUITY_THRESHOLD_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// Tag 4, so tags 2 and 3 are undeclared here. If they arrive on the wire, they land in the
        /// extension data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"marginLevelThreshold")]
        public double MarginLevelThreshold { get => __pbn__MarginLevelThreshold.GetValueOrDefault(); set => __pbn__MarginLevelThreshold = value; }

        public bool ShouldSerializeMarginLevelThreshold() => __pbn__MarginLevelThreshold != null;

        public void ResetMarginLevelThreshold() => __pbn__MarginLevelThreshold = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}
