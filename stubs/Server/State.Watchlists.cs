using Core.Connection.Protobuf.CId.Messages;
using ProtoBuf;

namespace Server
{
    /// <summary>
    /// The hub's cloud store of each user: objects of a type (watchlists, their order) under a key, with a version that
    /// grows on each update and the data the app serialized. Searches filter on the broker name the data carries.
    /// </summary>
    public sealed partial class State
    {
        public const string BrokerNameIndex = "brokerName";

        /// <summary>
        /// Objects live only in this in-memory dictionary, so every user's watchlists vanish when
        /// the process ends, whereas the hub's cloud store keeps them across sessions and restarts.
        /// </summary>
        private readonly Dictionary<(long UserId, ProtoHubCloudObjectType Type), Dictionary<string, CloudObject>> _cloud = new();

        /// <summary>Raised (outside the lock) after a user's cloud object changed: user id, the event to tell.</summary>
        public event Action<long, object> CloudChanged;

        public ProtoHubCloudObject[] CloudObjects(User user, ProtoHubCloudObjectType type, IEnumerable<ProtoHubCloudFilter> filters = null)
        {
            var wanted = filters?.ToArray() ?? Array.Empty<ProtoHubCloudFilter>();
            lock (_lock)
            {
                return Store(user, type).Values
                    .Where(o => wanted.All(f => f.IndexName == BrokerNameIndex && string.Equals(f.IndexValue, o.BrokerName, StringComparison.OrdinalIgnoreCase)))
                    .OrderBy(o => o.Created)
                    .Select(o => new ProtoHubCloudObject { Key = o.Key, Version = o.Version, Data = o.Data })
                    .ToArray();
            }
        }

        public (ProtoHubCloudOperationStatus Status, long Version) CloudCreate(User user, ProtoHubCloudObjectType type, string key, byte[] data)
        {
            CloudObject created;
            lock (_lock)
            {
                var store = Store(user, type);
                if (key == null || store.ContainsKey(key))
                {
                    return (ProtoHubCloudOperationStatus.AlreadyExisted, 0);
                }
                created = new CloudObject { Key = key, Version = 1, Data = data, BrokerName = BrokerNameOf(type, data), Created = store.Count == 0 ? 0 : store.Values.Max(o => o.Created) + 1 };
                store[key] = created;
            }
            CloudChanged?.Invoke(user.UserId, new ProtoHubCloudCreateEvent { Type = type, Key = key, Version = created.Version, Data = data });
            return (ProtoHubCloudOperationStatus.Success, created.Version);
        }

        public (ProtoHubCloudOperationStatus Status, long Version) CloudUpdate(User user, ProtoHubCloudObjectType type, string key, long version, byte[] data)
        {
            long newVersion;
            lock (_lock)
            {
                if (key == null || !Store(user, type).TryGetValue(key, out var known))
                {
                    return (ProtoHubCloudOperationStatus.NotFound, 0);
                }
                if (known.Version != version)
                {
                    return (ProtoHubCloudOperationStatus.VersionConflict, known.Version);
                }
                known.Version = newVersion = version + 1;
                known.Data = data;
                known.BrokerName = BrokerNameOf(type, data);
            }
            CloudChanged?.Invoke(user.UserId, new ProtoHubCloudUpdateEvent { Type = type, Key = key, Version = newVersion, Data = data });
            return (ProtoHubCloudOperationStatus.Success, newVersion);
        }

        public ProtoHubCloudOperationStatus CloudRemove(User user, ProtoHubCloudObjectType type, string key, long version)
        {
            lock (_lock)
            {
                var store = Store(user, type);
                if (key == null || !store.TryGetValue(key, out var known))
                {
                    return ProtoHubCloudOperationStatus.NotFound;
                }
                if (known.Version != version)
                {
                    return ProtoHubCloudOperationStatus.VersionConflict;
                }
                store.Remove(key);
            }
            CloudChanged?.Invoke(user.UserId, new ProtoHubCloudRemoveEvent { Type = type, Key = key, LastVersion = version });
            return ProtoHubCloudOperationStatus.Success;
        }

        private Dictionary<string, CloudObject> Store(User user, ProtoHubCloudObjectType type)
        {
            if (!_cloud.TryGetValue((user.UserId, type), out var store))
            {
                _cloud[(user.UserId, type)] = store = new Dictionary<string, CloudObject>(StringComparer.Ordinal);
            }
            return store;
        }

        /// <summary>The broker name the app wrote into the object (the index searches use).</summary>
        private static string BrokerNameOf(ProtoHubCloudObjectType type, byte[] data)
        {
            try
            {
                using var stream = new MemoryStream(data ?? Array.Empty<byte>());
                return type == ProtoHubCloudObjectType.WatchlistOrder
                    ? Serializer.Deserialize<ProtoHubCloudSymbolWatchListOrder>(stream).BrokerName
                    : Serializer.Deserialize<ProtoHubCloudSymbolWatchList>(stream).BrokerName;
            }
            catch (ProtoException)
            {
                return null;
            }
        }

        private sealed class CloudObject
        {
            public string Key;
            public long Version;
            public byte[] Data;
            public string BrokerName;
            public long Created;
        }
    }
}
