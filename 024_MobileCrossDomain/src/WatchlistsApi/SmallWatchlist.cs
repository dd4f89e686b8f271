/*
 * Holds a watchlist's key, its name and its symbols. SymbolNames wraps the list the caller passed
 * in. AddSymbolName and RemoveSymbolName change that same list, so the caller's own list changes
 * with them.
 */
using System.Collections.Generic;
using dorlaTor.API.Collections;

namespace Mobile.CrossDomain.WatchlistsApi
{
    public sealed class SmallWatchlist : ISmallWatchlist
    {
        /// <summary>
        /// The caller's list itself is kept here, not a copy, so adds and removes change it in
        /// place.
        /// </summary>
        private readonly IList<string> _initialSymbolList;

        public SmallWatchlist(string key, string name, IList<string> initialSymbolList)
        {
            _initialSymbolList = initialSymbolList;

            Key = key;
            Name = name;
            
            SymbolNames = new ReadonlyList<string>(initialSymbolList);
        }
            
        public string Name { get; private set; }
        
        public IReadonlyList<string> SymbolNames { get; }
        
        public string Key { get; }
        
        /// <summary>
        /// Only the name can change after construction. Key stays as it was given to the
        /// constructor.
        /// </summary>
        public void Rename(string newName)
        {
            Name = newName;
        }
        
        public void AddSymbolName(string symbolName)
        {
            _initialSymbolList.Add(symbolName);
        }
        
        public void RemoveSymbolName(string symbolName)
        {
            _initialSymbolList.Remove(symbolName);
        }
    }
}
