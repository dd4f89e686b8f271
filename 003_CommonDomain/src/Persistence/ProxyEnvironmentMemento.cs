/*
 * Plain settable state for one proxy environment: its type, its name and the start and end of a
 * long range.
 */
using Common.Domain.Account;

namespace Common.Domain.Persistence
{
    public class ProxyEnvironmentMemento
    {
        public EnvironmentType EnvironmentType { get; set; }
        public long RangeStart { get; set; }
        public long RangeEnd { get; set; }
        public string EnvironmentName { get; set; }
    }
}
