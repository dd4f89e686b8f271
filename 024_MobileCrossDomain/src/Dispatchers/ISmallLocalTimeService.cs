/*
 * Supplies the current time as a UTC DateTime through one property.
 */
using System;

namespace Mobile.CrossDomain.Dispatchers
{
    public interface ISmallLocalTimeService
    {
        DateTime UtcNow { get; }
    }
}
