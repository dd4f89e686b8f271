/*
 * Yields proxies in the order the filter service ranks them by latency, giving each host name at
 * most once. Each call to GetEnumerator builds a new enumerator with its own record of used host
 * names. Every MoveNext asks GetAvailableByLatency again over the whole array and takes the first
 * entry whose host name has not been yielded yet, so the ranking may change between steps.
 * Enumeration ends when the service offers no unseen host name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Connection;
using Common.Infrastructure.Connection.Connections.Server;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Iterator
{
    public class BestProxySequence : IEnumerable<ProxyInfo>
    {
        private readonly IProxyListFilterService _filterService;
        private readonly ProxyInfo[] _proxyConfigurationProxyInfos;

        public BestProxySequence(IProxyListFilterService filterService, ProxyInfo[] proxyInfos)
        {
            _filterService = filterService;
            _proxyConfigurationProxyInfos = proxyInfos;
        }

        public IEnumerator<ProxyInfo> GetEnumerator()
        {
            return new BestProxyListEnumerator(_filterService, _proxyConfigurationProxyInfos);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private class BestProxyListEnumerator : IEnumerator<ProxyInfo>
        {
            private readonly IProxyListFilterService _filterService;
            private readonly ProxyInfo[] _proxyInfos;
            private bool _disposed;
            private ProxyInfo? _current;
            /// <summary>
            /// Host names this enumerator has already yielded. Input entries that share a host name
            /// are therefore yielded only once, as whichever of them the service lists first.
            /// </summary>
            private HashSet<string> _usedProxies = new HashSet<string>();

            public BestProxyListEnumerator(IProxyListFilterService filterService, ProxyInfo[] proxyInfos)
            {
                _filterService = filterService;
                _proxyInfos = proxyInfos;
            }

            public bool MoveNext()
            {
                ThrowIfDisposed();
                return TryGetNextProxy();
            }

            public void Reset()
            {
                ThrowIfDisposed();

                // A new empty set means the next MoveNext starts again from the top of the
                // service's current ranking.
                _usedProxies = new HashSet<string>();
                _current = null;
            }

            public ProxyInfo Current
            {
                get
                {
                    ThrowIfDisposed();

                    // Null before the first successful MoveNext and after one that returned false,
                    // because FirstOrDefault then stored null.
                    return _current!;
                }
            }

            object IEnumerator.Current => Current;

            private bool TryGetNextProxy()
            {
                // Example: the service returns [A, B, C] and A was already used, so B becomes
                // current and is added to the set. If the service returns only used or no entries,
                // the result is null and MoveNext returns false.
                _current = _filterService.GetAvailableByLatency(_proxyInfos)
                    .FirstOrDefault(info => _usedProxies.Contains(info.HostName) == false);
                if (_current != null)
                {
                    _usedProxies.Add(_current.HostName);
                    return true;
                }
                return false;
            }

            private void ThrowIfDisposed()
            {
                if (_disposed)
                {
                    throw new ObjectDisposedException(nameof(BestProxyListEnumerator));
                }
            }

            public void Dispose()
            {
                if (_disposed == false)
                {
                    _disposed = true;
                    // After disposal, MoveNext, Reset and Current throw ObjectDisposedException. A
                    // second Dispose call does nothing.
                    _usedProxies = null!;
                    _current = null;
                }
            }
        }
    }
}
