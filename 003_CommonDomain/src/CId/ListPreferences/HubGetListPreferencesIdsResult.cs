using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.ListPreferences
{
    /// <summary>Represents a result for a Hub GET_LIST_PREFERENCES_IDS action.</summary>
    public class HubGetListPreferencesIdsResult : ServerResult
    {
        /// <summary>
        /// Ids is null when an error occurred, as the parameter doc states, so check success first.
        /// </summary>
        public ICollection<long> Ids { get; }

        ///<param name="ids">
        ///    Enumerable collection of long values or Null if error
        ///    occurred.
        ///</param>
        public HubGetListPreferencesIdsResult(bool succeed, Error error, ICollection<long> ids) : base(succeed, error)
        {
            Ids = ids;
        }
    }
}
