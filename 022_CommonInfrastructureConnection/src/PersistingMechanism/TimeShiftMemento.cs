/*
 * Root memento that stores one value, the time shift between server time and UTC.
 */
using System;
using Common.Domain.Persistence;
using Newtonsoft.Json;

namespace Common.Infrastructure.Connection.PersistingMechanism
{
    public class TimeShiftMemento : IRootMemento
    {
        public TimeSpan ServerToUtcTimeShift { get; set; }
    }
}
