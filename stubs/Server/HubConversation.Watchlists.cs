using Core.Connection.Protobuf.CId.Messages;

namespace Server
{
    /// <summary>
    /// The hub's cloud store (watchlists and their order, 023 Connection/CId/Watchlist): get all, search by broker name,
    /// create, update (version checked), remove. Each connection of the user, the one that made the change too, hears
    /// of it by an event (the app takes a new, renamed or changed list from the event, not from the reply).
    /// </summary>
    public sealed partial class HubConversation
    {
        private bool ServeWatchlists(object message, string id)
        {
            switch (message)
            {
                case ProtoHubCloudGetAllReq getAll:
                    if (SignedIn(id))
                    {
                        var all = new ProtoHubCloudGetAllRes { Status = ProtoHubCloudOperationStatus.Success };
                        all.Item.AddRange(State.CloudObjects(_user, getAll.Type));
                        Connection.Send(all, id);
                    }
                    return true;
                case ProtoHubCloudSearchReq search:
                    if (SignedIn(id))
                    {
                        var found = new ProtoHubCloudSearchRes { Status = ProtoHubCloudOperationStatus.Success };
                        found.ResultItem.AddRange(State.CloudObjects(_user, search.Type, search.Filter));
                        Connection.Send(found, id);
                    }
                    return true;
                case ProtoHubCloudCreateReq create:
                    if (SignedIn(id))
                    {
                        var (status, version) = State.CloudCreate(_user, create.Type, create.Key, create.Data);
                        Connection.Send(new ProtoHubCloudCreateRes { Status = status, NewVersion = version }, id);
                    }
                    return true;
                case ProtoHubCloudUpdateReq update:
                    if (SignedIn(id))
                    {
                        var (status, version) = State.CloudUpdate(_user, update.Type, update.Key, update.Version, update.Data);
                        Connection.Send(new ProtoHubCloudUpdateRes { Status = status, NewVersion = version }, id);
                    }
                    return true;
                case ProtoHubCloudRemoveReq remove:
                    if (SignedIn(id))
                    {
                        Connection.Send(new ProtoHubCloudRemoveRes
                        {
                            Status = State.CloudRemove(_user, remove.Type, remove.Key, remove.Version)
                        }, id);
                    }
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>Tells this connection of a change to its user's cloud objects (made here or by another connection).</summary>
        private void OnCloudChanged(long userId, object change)
        {
            if (!_copy && _user != null && _user.UserId == userId)
            {
                Connection.Send(change);
            }
        }
    }
}
