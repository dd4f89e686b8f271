/*
 * Value key pairing a plant id with a trader login. Two keys are equal only when both fields
 * match, and both fields feed the hash, so the key fits hashed lookups.
 */
using System.Diagnostics.CodeAnalysis;

namespace Mobile.Infrastructure.Copy.Followers.Equity {
    [SuppressMessage("ReSharper", "StyleCop.SA1649")]
    public struct PlantTraderLoginKey {
        public PlantTraderLoginKey(string plantId, long traderLogin) {
            PlantId = plantId;
            TraderLogin = traderLogin;
        }

        public string PlantId { get; }

        public long TraderLogin { get; }

        private bool Equals(PlantTraderLoginKey other) {
            return string.Equals(PlantId, other.PlantId) && TraderLogin == other.TraderLogin;
        }

        /// <summary>
        /// The PlantId hash is multiplied and then XORed with the login's hash. PlantId is
        /// dereferenced here, so a key needs a non-null plant id to be hashed.
        /// </summary>
        public override int GetHashCode() {
            return (PlantId.GetHashCode() * 397) ^ TraderLogin.GetHashCode();
        }

        /// <summary>
        /// Only another PlantTraderLoginKey can be equal, and any other object, including null,
        /// returns false.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj is PlantTraderLoginKey key) {
                return Equals(key);
            }

            return false;
        }
    }
}
