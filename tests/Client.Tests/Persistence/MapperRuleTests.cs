/*
 * Checks that the class mapper, set up with CommonPCLMapModule, turns mementoes into nested
 * storage trees and back. One test restores a memento from storage that lacks newer keys and holds
 * a number of a wider type. The other stores a nested proxy configuration, checks the stored keys
 * and values, and then checks the restored object. xUnit makes a new instance for each test, so
 * each test gets its own mapper from the constructor and shares no mapper state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Persistence;
using Common.Infrastructure.Persistence;
using Common.Infrastructure.Server.CId;
using Core.Mapper;
using Core.Mapper.Configuration;
using Core.Mapper.Mappers;
using Xunit;

namespace Client.Tests.Persistence
{
    public class MapperRuleTests
    {
        private readonly ClassMapper _classMapper;

        public MapperRuleTests()
        {
            var mapContainer = new MapContainer();
            mapContainer.RegisterModule<CommonPCLMapModule>();
            // The mapper is given the registry over the container the module was registered in,
            // together with the factory for the storage objects it builds.
            _classMapper = new ClassMapper(new MapperRegistry(mapContainer), new ObjectStorageFactory());
        }

        [Fact]
        public void Restore_KeysMissingFromOldDataKeepTheConstructorValues_AndNumbersOfAnotherWidthAreRead()
        {
            // Saved before UseProxyList existed, with the port written as a long.
            var oldStorage = new DynamicVariantType
            {
                { "CustomHubSettings", new DynamicVariantType { { "ProxyAddress", "proxy.example.com" }, { "ProxyPort", 443L } } }
            };

            // Restore takes the target type explicitly and returns object, hence the cast; the
            // nested CustomHubSettings dictionary is restored into its own memento.
            var memento = (HubConnectionConfigurationMemento)_classMapper.Restore(typeof(HubConnectionConfigurationMemento), oldStorage);

            // UseProxyList has no key in the old data, so the test expects it to keep the value
            // the memento has before restoring, which is true.
            Assert.True(memento.UseProxyList);
            Assert.Equal("proxy.example.com", memento.CustomHubSettings.ProxyAddress);
            // The stored value is the long 443L, and it must compare equal to the int 443, so the
            // mapper has to convert the width when reading.
            Assert.Equal(443, memento.CustomHubSettings.ProxyPort);
            // SSOUrl has no key at all, so it stays null rather than getting any stored value.
            Assert.Null(memento.CustomHubSettings.SSOUrl);
        }

        [Fact]
        public void ProxyConfiguration_NestedArraysRoundTrip_EnvironmentTypeIsStoredByName_AndNullFixProxiesStayNull()
        {
            var generated = new DateTime(2024, 3, 1, 12, 0, 0, DateTimeKind.Utc);
            var configuration = new ProxyConfigurationMemento
            {
                GenerationTime = generated,
                Proxies = new[]
                {
                    new ServerProxyInfoMemento
                    {
                        // This value is expected to be written under the key "Server", not under
                        // the property name, as checked after storing.
                        ServerIpAddress = "192.0.2.10",
                        ProxyToServerLatency = TimeSpan.FromMilliseconds(12),
                        UserToProxyLatency = null,
                        HostName = "eu1.example.com",
                        ProxyEnvironments = new[]
                        {
                            new ProxyEnvironmentMemento { EnvironmentType = EnvironmentType.Live, EnvironmentName = "live", RangeStart = 1, RangeEnd = 5000000000 }
                        }
                    }
                },
                FixProxies = null
            };

            // Store builds the storage tree and Restore reads it straight back, so the assertions
            // cover both directions.
            var storage = _classMapper.Store(configuration);
            var restored = (ProxyConfigurationMemento)_classMapper.Restore(typeof(ProxyConfigurationMemento), storage);

            // Nested memento arrays are stored as sequences of IObjectStorage; Single also asserts
            // that exactly one proxy and one environment were written.
            var storedProxy = ((IEnumerable<IObjectStorage>)storage["Proxies"]).Single();
            var storedEnvironment = ((IEnumerable<IObjectStorage>)storedProxy["ProxyEnvironments"]).Single();
            // The enum is stored as its name, the string "Live", not as its numeric value.
            Assert.Equal("Live", storedEnvironment["EnvironmentType"]);
            Assert.Equal("192.0.2.10", storedProxy["Server"]);
            Assert.Equal(generated, restored.GenerationTime);
            // A null array stays null after the round trip instead of coming back empty.
            Assert.Null(restored.FixProxies);
            var proxy = Assert.Single(restored.Proxies);
            // The tuple comparison checks four proxy fields in one assertion, including that the
            // null UserToProxyLatency comes back null rather than as a zero TimeSpan.
            Assert.Equal(("192.0.2.10", TimeSpan.FromMilliseconds(12), (TimeSpan?)null, "eu1.example.com"),
                (proxy.ServerIpAddress, proxy.ProxyToServerLatency, proxy.UserToProxyLatency, proxy.HostName));
            var environment = Assert.Single(proxy.ProxyEnvironments);
            // 5000000000 exceeds int.MaxValue (2,147,483,647), so an equal RangeEnd shows the
            // value passed through storage as a 64-bit number without being cut.
            Assert.Equal((EnvironmentType.Live, "live", 1L, 5000000000L),
                (environment.EnvironmentType, environment.EnvironmentName, environment.RangeStart, environment.RangeEnd));
        }
    }
}
