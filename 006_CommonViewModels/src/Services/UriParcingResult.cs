/*
 * Pairs the decoded query and fragment maps of one parsed URL. The setters are private, so only
 * the constructor assigns them.
 */
using System.Collections.Generic;

namespace Common.ViewModels.Services
{
    public class UriParcingResult
    {
        public UriParcingResult(Dictionary<string, string> query, Dictionary<string, string> fragments)
        {
            Fragments = fragments;
            Query = query;
        }

        public Dictionary<string, string> Query { get; private set; }

        public Dictionary<string, string> Fragments { get; private set; }
    }
}
