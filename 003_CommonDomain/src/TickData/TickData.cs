/*
 * Mutable pair of a timestamp and a decimal tick value; the debugger shows both as "time: tick".
 */
using System;
using System.Diagnostics;

namespace Common.Domain.TickData
{
    [DebuggerDisplay("{DateTime}: {Tick}")]
    public class TickData : ITickData
    {
        public DateTime DateTime { get; set; }

        public decimal Tick { get; set; }
    }
}
