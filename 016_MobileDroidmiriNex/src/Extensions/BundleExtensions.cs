/*
 * Bundle helpers for saved instance state. They store arbitrary objects as byte arrays through
 * BinarySerializer, read them back by key, treat an empty bundle as no state, and build a bundle
 * from string pairs.
 */
using Android.OS;
using Core.Framework.Extension.Serialization;
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class BundleExtensions
    {
        /// <summary>
        /// An empty bundle returns null so callers can treat it like no saved state. A null bundle
        /// passes through as null.
        /// </summary>
        public static Bundle? NullifyIfEmpty(this Bundle savedInstanceState)
            => savedInstanceState != null && savedInstanceState.IsEmpty ? null : savedInstanceState;

        /// <summary>
        /// A missing key returns default(T). A present key is read as a byte array, deserialized,
        /// then cast to T, so it must have been written by Put with a compatible type or the cast
        /// throws.
        /// </summary>
        public static T GetValueOrDefault<T>(this Bundle savedInstanceState, string key)
        {
            if (!savedInstanceState.ContainsKey(key))
                return default;

            var serializedObject = savedInstanceState.GetByteArray(key);
            return (T)BinarySerializer.Instance.Deserialize(serializedObject);
        }

        /// <summary>
        /// The value is serialized to bytes with the same BinarySerializer that GetValueOrDefault
        /// reads with, so the two must be used as a pair for a given key.
        /// </summary>
        public static void Put(this Bundle outState, string key, object value)
        {
            var serializedValue = BinarySerializer.Instance.Serialize(value);
            outState.PutByteArray(key, serializedValue);
        }

        /// <summary>
        /// Each entry is stored as a string under its own key in a new bundle, and an empty
        /// dictionary gives an empty bundle.
        /// </summary>
        public static Bundle ToBundle(this Dictionary<string, string> dictionary)
        {
            var bundle = new Bundle();

            foreach (var (key, value) in dictionary)
            {
                bundle.PutString(key, value);
            }

            return bundle;
        }
    }
}
