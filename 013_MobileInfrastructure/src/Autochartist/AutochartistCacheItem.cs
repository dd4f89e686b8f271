/*
 * Holds the autochartists fetched for one asset together with their receipt time. An item expires
 * once five or more minutes have passed: an item received at 10:00 is still valid at 10:04:59 and
 * is expired at 10:05:00.
 */
using Mobile.Domain.Autochartist;
using System;

namespace Mobile.Infrastructure.Autochartist
{
    public class AutochartistCacheItem
    {
        public const int CacheLifetimeInMinutes = 5;

        public AutochartistCacheItem(DateTime dateOfReceiving, IAutochartist[] autochartists)
        {
            DateOfReceiving = dateOfReceiving;
            Autochartists = autochartists;
        }

        private DateTime DateOfReceiving { get; }

        public IAutochartist[] Autochartists { get; }

        public bool IsExpired(DateTime currentDateTime)
        {
            return (currentDateTime - DateOfReceiving).TotalMinutes >= CacheLifetimeInMinutes;
        }
    }
}
