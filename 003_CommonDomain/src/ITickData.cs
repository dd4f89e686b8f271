/*
 * A single tick: a decimal value with its timestamp.
 */
using System;

namespace Common.Domain
{
public interface ITickData
{
    DateTime DateTime { get; }
    decimal Tick { get; }
}
}
