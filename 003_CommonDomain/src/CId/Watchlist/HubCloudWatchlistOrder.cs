/*
 * Versioned cloud record of the display order of watchlist item keys for one broker. The
 * constructors chain from the fullest overload down to the key-only base, filling ItemKeys and
 * setting the version on the way. Equality compares the ordered keys, Version and Key, while
 * hashing uses only the keys and Key. BrokerName plays no part in either, so two orders for
 * different brokers can compare equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Core.Framework.Extension.Extensions.CollectionExtensions;

namespace Common.Domain.CId.Watchlist
{
    /// <summary>Cloud object of watchlist order</summary>
    public class HubCloudWatchlistOrder : HubCloudObject, IEquatable<HubCloudWatchlistOrder>
    {
        /// <summary>The ordered item keys</summary>
        public IList<string> ItemKeys { get; } = new List<string>();

        ///<summary>Create a HubCloudWatchlistOrder</summary>
        public HubCloudWatchlistOrder(string key, string brokerName) : base(key)
        {
            BrokerName = brokerName;
        }

        /// <summary>The broker associated to the watchlist</summary>
        public string BrokerName { get; }

        ///<summary>Create a HubCloudWatchlistOrder with version</summary>
        public HubCloudWatchlistOrder(string key, long version, string brokerName) : this(key, brokerName)
        {
            SetVersion(version);
        }

        ///<summary>Create a HubCloudWatchlistOrder with itemKeys</summary>
        public HubCloudWatchlistOrder(string key, long version, string brokerName, string[] itemKeys) : this(key, version, brokerName)
        {
            // A null itemKeys is replaced by an empty array, so this overload still produces an
            // empty list.
            ItemKeys.AddRange(itemKeys ?? new string[0]);
            SetVersion(version);
        }

        /// <summary>Clones this instance with a new version</summary>
        public HubCloudWatchlistOrder Clone(long newVersion)
        {
            // ToArray copies the keys, so later changes to either instance's ItemKeys do not
            // affect the other.
            return new HubCloudWatchlistOrder(Key, newVersion, BrokerName, ItemKeys.ToArray());
        }

        public override bool Equals(object obj)
        {
            return obj is HubCloudWatchlistOrder && Equals((HubCloudWatchlistOrder) obj);
        }

        public bool Equals(HubCloudWatchlistOrder other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Order matters: the same keys in a different order are unequal, and a different
            // Version alone also makes two orders unequal.
            return ItemKeys.SequenceEqual(other.ItemKeys) &&
                   Version == other.Version &&
                   Key == other.Key;
        }

        public override int GetHashCode()
        {
            // Adds each key's hash plus Key's hash without overflow checks, then takes %
            // int.MaxValue. For example, keys a and b give h(a)+h(b)+2*h(Key), and an empty list
            // gives 0. Leaving out Version stays consistent with Equals, since equal orders always
            // share their keys and Key. Every entry must be non-null, and Key too whenever the
            // list is non-empty, because GetHashCode is called on them.
            return ItemKeys.Aggregate(0, (hash, s) => unchecked(hash + s.GetHashCode() + Key.GetHashCode())) % int.MaxValue;
        }
    }
}
