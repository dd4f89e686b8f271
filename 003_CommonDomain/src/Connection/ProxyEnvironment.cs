/*
 * Names an environment served by a proxy, together with its legacy numeric range.
 */
using Common.Domain.Account;

namespace Common.Domain.Connection
{
    public class ProxyEnvironment
    {
        public ProxyEnvironment(
            EnvironmentType environmentType,
            string environmentName,
            long rangeStart,
            long rangeEnd)
        {
            EnvironmentType = environmentType;
            // A null name falls back to the name of the EnvironmentType member.
            EnvironmentName = environmentName ?? EnvironmentType.ToString();

            RangeStart = rangeStart;
            RangeEnd = rangeEnd;
        }

        public EnvironmentType EnvironmentType { get; }
        public string EnvironmentName { get; }

        [System.Obsolete]
        public long RangeStart { get; }
        [System.Obsolete]
        public long RangeEnd { get; }
    }
}
