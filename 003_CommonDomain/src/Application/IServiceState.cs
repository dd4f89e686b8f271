/*
 * A service state described only by a name string.
 */
using System;

namespace Common.Domain.Application
{
    public interface IServiceState
    {
        String Name { get; }
    }
}
