namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Kind of object the hub cloud stores for a user.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoHubCloudObjectType
    {
        [ProtoBuf.ProtoEnum(Name = @"WATCHLIST")]
        Watchlist = 1,
        [ProtoBuf.ProtoEnum(Name = @"WATCHLIST_ORDER")]
        WatchlistOrder = 2
    }
}
