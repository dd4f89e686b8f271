/*
 * Checks a deserialized configuration and throws on the first broken rule; otherwise it returns
 * nothing. The root object and the "proxies" list must not be null. The main list must have at
 * least one entry, and each entry needs a DNS or IPv4 host name or IP address. Host names in the
 * main list must be unique, and each entry needs at least one environment with numeric bounds,
 * start not above end, and type "live" or "demo". The fixed list is optional; when it is present
 * and non-empty it gets the same address and environment checks but no emptiness or uniqueness
 * check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Json
{
    [Export(InstanceKind.Single, typeof(IJsonProxyCloudConfigurationValidator))]
    public class JsonProxyCloudConfigurationValidator : IJsonProxyCloudConfigurationValidator
    {
        public void Validate(JsonProxyCloudConfiguration proxyCloudConfiguration)
        {
            // Throws ArgumentNullException with the given parameter name and message.
            ValidateIsNotNull(proxyCloudConfiguration, nameof(proxyCloudConfiguration), "The root json object has not been deserialized.");
            ValidateIsNotNull(proxyCloudConfiguration.ProxyList, "proxyList", "The proxyList in ProxyCloudConfiguration has not been deserialized.");

            ValidateProxyList(proxyCloudConfiguration);
            ValidateFixProxyList(proxyCloudConfiguration);
        }

        private void ValidateFixProxyList(JsonProxyCloudConfiguration proxyCloudConfiguration)
        {
            // A missing or empty fixed list passes without any checks.
            if (proxyCloudConfiguration.FixProxyList != null &&
                proxyCloudConfiguration.FixProxyList.Any())
            {
                JsonProxyInfo[] fixProxyList = proxyCloudConfiguration.FixProxyList.ToArray();
                ValidateThatProxyListHasCorrectAddresses(fixProxyList);
                ValidateEnvironments(fixProxyList);
            }
        }

        private void ValidateProxyList(JsonProxyCloudConfiguration proxyCloudConfiguration)
        {
            // The null check in Validate makes the ! safe here. ToArray lets the four checks walk
            // the same materialized items.
            JsonProxyInfo[] proxyInfoListAsArray = proxyCloudConfiguration.ProxyList!.ToArray();
            ValidateThatProxyListContainsAtLeastOneItem(proxyInfoListAsArray);
            ValidateThatProxyListHasCorrectAddresses(proxyInfoListAsArray);
            ValidateThatProxyListDoesNotContainProxiesWithTheSameHostName(proxyInfoListAsArray);
            ValidateEnvironments(proxyInfoListAsArray);
        }
        
        private void ValidateEnvironments(JsonProxyInfo[] proxyInfoListAsArray)
        {
            foreach (JsonProxyInfo proxyInfo in proxyInfoListAsArray)
            {
                // Both a null and a zero-length environment array are rejected.
                if (proxyInfo.ProxyEnvironments.IsNullOrEmpty())
                {
                    throw new ArgumentException("Proxy must have at least one environment");
                }
                
                foreach (JsonProxyEnvironment environment in proxyInfo.ProxyEnvironments!)
                {
                    // long.Parse throws ArgumentNullException on a null bound and FormatException
                    // on non-numeric text, so those exception types can also escape Validate.
                    // Equal bounds, such as "100" and "100", pass; only a start greater than the
                    // end is rejected.
                    long start = long.Parse(environment.RangeStart);
                    long end = long.Parse(environment.RangeEnd);
                    if (start > end)
                    {
                        throw new ArgumentException("RangeStart should be strongly less than RangeEnd");
                    }

                    // The comparison is case-sensitive, so "Live" is rejected.
                    if (environment.EnvironmentType != "live" && environment.EnvironmentType != "demo")
                    {
                        throw new ArgumentException($"Wrong {environment.EnvironmentType} environment type. Only live, demo environment types are allowed");
                    }
                }
            }
        }

        private static void ValidateIsNotNull(object? someObject, string parameterName, string errorMessage)
        {
            if (someObject == null)
            {
                throw new ArgumentNullException(parameterName, errorMessage);
            }
        }

        private static void ValidateThatProxyListContainsAtLeastOneItem(IEnumerable<JsonProxyInfo> proxyInfoListAsArray)
        {
            if (proxyInfoListAsArray.IsEmpty())
            {
                throw new ArgumentException("The proxyList in ProxyCloudConfiguration must contains at least one item.");
            }
        }

        private static void ValidateThatProxyListDoesNotContainProxiesWithTheSameHostName(IEnumerable<JsonProxyInfo> proxyInfoListAsArray)
        {
            // Grouping uses ordinary case-sensitive string equality, so "a.host" and "A.host" do
            // not clash. Entries with a null host name fall into one group, so two such entries
            // count as duplicates.
            bool hasSameHostName = proxyInfoListAsArray
                .GroupBy(proxyInfo => proxyInfo.HostName)
                .Any(hostName => hostName.Count() > 1);
            if (hasSameHostName)
            {
                throw new ArgumentException("Proxy list contains more than one proxy with the same host name.");
            }
        }

        private static void ValidateThatProxyListHasCorrectAddresses(IEnumerable<JsonProxyInfo> proxyInfoListAsArray)
        {
            foreach (JsonProxyInfo proxyInfo in proxyInfoListAsArray)
            {
                // A null value reaches Uri.CheckHostName, which reports it as Unknown, so it
                // counts as invalid.
                string hostName = proxyInfo.HostName!;
                string ipAddress = proxyInfo.IPAddress!;
                // An entry passes if either field is valid, for example an IPv4 ipaddr with no
                // hostname.
                if (!IsNetworkAddressValid(hostName) && !IsNetworkAddressValid(ipAddress))
                {
                    throw new ArgumentException("HostName or IPAddress must be specified");
                }
            }
        }
        
        private static bool IsNetworkAddressValid(string networkAddress)
        {
            // Only DNS names and IPv4 addresses are accepted. IPv6 literals and malformed names
            // make the check false.
            return Uri.CheckHostName(networkAddress) == UriHostNameType.Dns ||
                   Uri.CheckHostName(networkAddress) == UriHostNameType.IPv4;
        }
    }
}
