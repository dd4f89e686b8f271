/*
 * Protobuf-net enum of feed item kinds. The numeric values are what is encoded, so renumbering or
 * reusing a value breaks data already encoded. Each ProtoEnum Name equals its member name exactly
 * and is the name the schema uses, so a member and its name change only together. Values run from
 * 1 to 36 without gaps. No member is 0, so default(ProtoBlotterItemType) matches none of them.
 */
namespace Mobile.Protobuf.Blotter
{
    /// <summary>
    /// Kind of one feed item; it chooses the message that ProtoBlotterItem.ItemPayload holds.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoBlotterItemType
    {
        /// <summary>
        /// Values 1 to 4: PellaroLogin, account creation, deposit and withdrawal.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PellaroLogin")]
        PellaroLogin = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"AccountCreated")]
        AccountCreated = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"Deposit")]
        Deposit = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"ItemWithdrawalType")]
        ItemWithdrawalType = 4,
        /// <summary>
        /// Values 5 to 7: market and pending order fills, then order rejection.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ItemMarketOrderFilled")]
        ItemMarketOrderFilled = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"ItemPendingOrderFilled")]
        ItemPendingOrderFilled = 6,
        [global::ProtoBuf.ProtoEnum(Name = @"ItemOrderRejected")]
        ItemOrderRejected = 7,
        /// <summary>
        /// Values 8 to 14: positions closed three ways, then position modifications, including one
        /// by stop-out.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ItemPositionClosedByUser")]
        ItemPositionClosedByUser = 8,
        [global::ProtoBuf.ProtoEnum(Name = @"ItemPositionClosedByStopOut")]
        ItemPositionClosedByStopOut = 9,
        [global::ProtoBuf.ProtoEnum(Name = @"ItemPositionClosedByProtection")]
        ItemPositionClosedByProtection = 10,
        [global::ProtoBuf.ProtoEnum(Name = @"PositionModifiedVolumeIncreased")]
        PositionModifiedVolumeIncreased = 11,
        [global::ProtoBuf.ProtoEnum(Name = @"PositionModifiedVolumeDecreased")]
        PositionModifiedVolumeDecreased = 12,
        [global::ProtoBuf.ProtoEnum(Name = @"PositionModifiedReversed")]
        PositionModifiedReversed = 13,
        [global::ProtoBuf.ProtoEnum(Name = @"ItemPositionModifiedByStopOut")]
        ItemPositionModifiedByStopOut = 14,
        /// <summary>
        /// Values 15 to 19: news and alert items.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"News")]
        News = 15,
        [global::ProtoBuf.ProtoEnum(Name = @"EconomicNewsItem")]
        EconomicNewsItem = 16,
        [global::ProtoBuf.ProtoEnum(Name = @"CryptoNewsItem")]
        CryptoNewsItem = 17,
        [global::ProtoBuf.ProtoEnum(Name = @"Autochartist")]
        Autochartist = 18,
        [global::ProtoBuf.ProtoEnum(Name = @"TradingCentralAlert")]
        TradingCentralAlert = 19,
        /// <summary>
        /// Values 20 to 25: following and copy-follower events.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"FollowingStarted")]
        FollowingStarted = 20,
        [global::ProtoBuf.ProtoEnum(Name = @"CopyFollowerCreatedCopying")]
        CopyFollowerCreatedCopying = 21,
        [global::ProtoBuf.ProtoEnum(Name = @"CopyFollowerStartedCopying")]
        CopyFollowerStartedCopying = 22,
        [global::ProtoBuf.ProtoEnum(Name = @"CopyFollowerStoppedCopying")]
        CopyFollowerStoppedCopying = 23,
        [global::ProtoBuf.ProtoEnum(Name = @"CopyFollowerAddedFunds")]
        CopyFollowerAddedFunds = 24,
        [global::ProtoBuf.ProtoEnum(Name = @"CopyFollowerWithdrewFunds")]
        CopyFollowerWithdrewFunds = 25,
        /// <summary>
        /// Values 26 to 36: PbItCopy strategy, following and commission events; the spelling of 31
        /// is kept as written in both the member and its name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PbItCopyStrategyCreated")]
        PbItCopyStrategyCreated = 26,
        [global::ProtoBuf.ProtoEnum(Name = @"PbItCopyStrategyChanged")]
        PbItCopyStrategyChanged = 27,
        [global::ProtoBuf.ProtoEnum(Name = @"PbItCopyStrategyStarted")]
        PbItCopyStrategyStarted = 28,
        [global::ProtoBuf.ProtoEnum(Name = @"PbItCopyStrategyStopped")]
        PbItCopyStrategyStopped = 29,
        [global::ProtoBuf.ProtoEnum(Name = @"PbItCopyStrategyRemoved")]
        PbItCopyStrategyRemoved = 30,
        [global::ProtoBuf.ProtoEnum(Name = @"PbItCopyFollwingStopped")]
        PbItCopyFollwingStopped = 31,
        [global::ProtoBuf.ProtoEnum(Name = @"PbItCopyFollowingStrategyStopped")]
        PbItCopyFollowingStrategyStopped = 32,
        [global::ProtoBuf.ProtoEnum(Name = @"PbItCopyFollowingStrategyResumed")]
        PbItCopyFollowingStrategyResumed = 33,
        [global::ProtoBuf.ProtoEnum(Name = @"PbItCopyFollowingStrategyRemoved")]
        PbItCopyFollowingStrategyRemoved = 34,
        [global::ProtoBuf.ProtoEnum(Name = @"PbItCopyPaidCommissions")]
        PbItCopyPaidCommissions = 35,
        [global::ProtoBuf.ProtoEnum(Name = @"PbItCopyReceivedCommissions")]
        PbItCopyReceivedCommissions = 36
    }
}
