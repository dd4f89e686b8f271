/*
 * Exposes when an object was last updated, as a UTC time.
 */
using System;

namespace Common.Domain
{
public interface IHasUtcLastUpdateTime
{
    DateTime UtcLastUpdateTime { get; }
}
}
