/*
 * Generic result carrying a collection of PreferenceListEntry values with the success flag and the
 * error. Each entry reports its own deserialization failure, separately from the overall result.
 */
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.ListPreferences
{
    public class HubGetListPreferencesResult<TObject> : ServerResult
    {
        public ICollection<PreferenceListEntry<TObject>> Entries { get; private set; }

        public HubGetListPreferencesResult(
            bool succeed,
            Error error,
            ICollection<PreferenceListEntry<TObject>> entries)
            : base(succeed, error)
        {
            Entries = entries;
        }
    }
}
