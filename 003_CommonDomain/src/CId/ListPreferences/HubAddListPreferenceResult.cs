using System;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.ListPreferences
{
    /// <summary>Represents a result for a Hub ADD_LIST_PREFERENCE action.</summary>
    public class HubAddListPreferenceResult : ServerResult
    {
        /// <summary>The generated EntryId for the added list preference.</summary>
        public long? EntryId { get; private set; }

        /// <summary>The timestamp of the added list preference.</summary>
        public DateTime? DateTime { get; private set; }

        /// <summary>
        /// EntryId and DateTime are nullable because a failed add carries neither; both are stored
        /// exactly as given.
        /// </summary>
        public HubAddListPreferenceResult(
            bool succeed,
            Error error,
            long? entryId,
            DateTime? dateTime)
            : base(succeed, error)
        {
            EntryId = entryId;
            DateTime = dateTime;
        }
    }
}
