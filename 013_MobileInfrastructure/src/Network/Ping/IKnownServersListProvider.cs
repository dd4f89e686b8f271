/*
 * Returns a read-only collection of known server addresses.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Network.Ping
{
	public interface IKnownServersListProvider
    {
        IReadOnlyCollection<string> GetList();
    }
}
