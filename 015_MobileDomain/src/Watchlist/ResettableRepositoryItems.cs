/*
 * A list of domain items that is replaced as a whole: ResetItems swaps the contents and raises
 * Reset, and enumeration reads whatever list is current.
 */
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Mobile.Domain.Watchlist
{
    public class ResettableRepositoryItems<TDomain> : IResettableRepositoryItems<TDomain>
    {
        public event Action? Reset;

        private readonly List<TDomain> _items;

        public ResettableRepositoryItems()
        {
            _items = new List<TDomain>();
        }

        public IEnumerator<TDomain> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void ResetItems(IEnumerable<TDomain> newItems)
        {
            // Old contents are cleared first, and Reset fires only once the new items are in
            // place.
            _items.Clear();
            _items.AddRange(newItems);
            Reset.Raise();
        }
    }
}
