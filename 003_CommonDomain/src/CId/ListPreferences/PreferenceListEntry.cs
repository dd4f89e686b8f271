using System;

namespace Common.Domain.CId.ListPreferences
{
    /// <summary>Represents a preference list entry.</summary>
    /// <typeparam name="TObject">Entitys object.</typeparam>
    public class PreferenceListEntry<TObject>
    {
        /// <summary>
        /// Server-assigned identifier of this entry.
        /// </summary>
        public long EntryId { get; private set; }

        /// <summary>/// /// Name of the current preference list entry. /// /// </summary>
        public string Name { get; private set; }

        /// <summary>/// /// Value of the current preference list entry. /// /// </summary>
        public TObject Value { get; private set; }

        /// <summary>/// /// The DateTime of the creation of the current preference list entry. /// /// </summary>
        public DateTime DateTime { get; private set; }

        /// <summary>
        /// False when the stored value could not be deserialized; Value is then not meaningful.
        /// </summary>
        public bool IsValid { get; private set; }

        /// <summary>
        /// Holds the failure details when IsValid is false.
        /// </summary>
        public DeserializationErrorInfo DeserializationErrorInfo { get; private set; }

        /// <summary>/// /// Creates a PreferenceEntry instance. /// /// </summary>
        /// <param name="entryId">
        /// Unique identifier of the preference.
        /// </param>
        /// <param name="name">
        /// /// Name of the entry. /// /// </param>
        /// <param name="value">
        /// /// Value of the entry. /// /// </param>
        /// <param name="dateTime">
        /// /// DateTime of the creation of the entry.
        /// /// </param>
        public PreferenceListEntry(long entryId, string name,  TObject value, DateTime dateTime, bool isValid, DeserializationErrorInfo preferenceListEntryDeserializationErrorInfo)
        {
            // Validity and error info are assigned together so a consumer can inspect why an entry
            // is invalid.
            DeserializationErrorInfo = preferenceListEntryDeserializationErrorInfo;
            IsValid = isValid;
            EntryId = entryId;
            Name = name;
            Value = value;
            DateTime = dateTime;
        }
    }
}
