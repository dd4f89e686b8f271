/*
 * Generic result carrying one PreferenceListEntry of TObject, with the success flag and the error
 * passed to ServerResult. The entry's own IsValid and DeserializationErrorInfo tell whether its
 * value deserialized.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.ListPreferences
{
    /// <summary>
    ///     Represents a result for a Hub GET_PREFERENCE_ENTRY action.
    /// </summary>
    public class HubGetListPreferenceEntryResult<TObject> : ServerResult
    {
        public PreferenceListEntry<TObject> Entry { get; private set; }

        public HubGetListPreferenceEntryResult(
            bool succeed,
            Error error,
            PreferenceListEntry<TObject> preferenceListEntry)
            : base(succeed, error)
        {
            Entry = preferenceListEntry;
        }
    }
}
