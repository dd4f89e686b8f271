/*
 * Converts proxy-cloud JSON text into a ProxyConfigurationWithFixInfo in three steps that must run
 * in this order: deserialize, validate, convert. A deserialization failure is logged together with
 * the full content and then rethrown unchanged, while validator exceptions propagate without
 * logging. The conversion depends on validation having passed, because it dereferences ProxyList
 * and parses the environment bounds and types again. A missing fixed list stays null, while a
 * present one is converted entry by entry.
 */
using System;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Connection;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Json
{
    [Export(InstanceKind.Single, typeof(IProxyCloudConfigurationParser))]
    public class ProxyCloudConfigurationParser : IProxyCloudConfigurationParser
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ProxyCloudConfigurationParser));
        private readonly IJsonProxyCloudConfigurationParser _jsonProxyCloudConfigurationParser;
        private readonly IJsonProxyCloudConfigurationValidator _jsonProxyCloudConfigurationValidator;

        public ProxyCloudConfigurationParser(
            IJsonProxyCloudConfigurationParser jsonProxyCloudConfigurationParser,
            IJsonProxyCloudConfigurationValidator jsonProxyCloudConfigurationValidator)
        {
            _jsonProxyCloudConfigurationParser = jsonProxyCloudConfigurationParser;
            _jsonProxyCloudConfigurationValidator = jsonProxyCloudConfigurationValidator;
        }

        public ProxyConfigurationWithFixInfo Parse(string content)
        {
            JsonProxyCloudConfiguration jsonProxyCloudConfiguration = ParseContent(content);
            // This must run before conversion, which assumes a non-null ProxyList and environment
            // values that parse.
            _jsonProxyCloudConfigurationValidator.Validate(jsonProxyCloudConfiguration);
            return ConvertToProxyConfiguration(jsonProxyCloudConfiguration);
        }

        private JsonProxyCloudConfiguration ParseContent(string content)
        {
            try
            {
                return _jsonProxyCloudConfigurationParser.Parse(content);
            }
            catch (Exception e)
            {
                string message = "Exception happened during parsing the proxy list in form of JSON:\r\n" + content;
                _logger.Error(e, message);
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
        }

        private static ProxyConfigurationWithFixInfo ConvertToProxyConfiguration(JsonProxyCloudConfiguration proxyCloudConfiguration)
        {
            ProxyInfo[] proxyInfos = proxyCloudConfiguration.ProxyList!.Select(ConvertProxyInfo).ToArray();
            // Null when "fixproxies" is absent, which keeps a missing list apart from an empty
            // one.
            ProxyInfo[]? fixProxyInfos = proxyCloudConfiguration.FixProxyList?.Select(ConvertProxyInfo).ToArray();
            
            return new ProxyConfigurationWithFixInfo(proxyCloudConfiguration.Date.GetDateTimeFromMilliseconds(), proxyInfos, fixProxyInfos);
        }

        private static ProxyInfo ConvertProxyInfo(JsonProxyInfo jsonProxyInfo)
        {
            return new ProxyInfo(jsonProxyInfo.IPAddress ?? jsonProxyInfo.HostName!, userToProxyLatency: null,
                proxyToServerLatency: TimeSpan.FromMilliseconds(jsonProxyInfo.ProxyToServerLatency),
                jsonProxyInfo.FriendlyName!, jsonProxyInfo.HostName!, ConvertEnvironment(jsonProxyInfo.ProxyEnvironments));
        }

        private static ProxyEnvironment[] ConvertEnvironment(JsonProxyEnvironment[]? jsonProxyEnvironments)
        {
            // A null array becomes an empty array instead of null.
            return jsonProxyEnvironments != null
                ? jsonProxyEnvironments.SelectArray(CreateProxyEnvironment)
                : new ProxyEnvironment[]{ };
        }
        
        private static ProxyEnvironment CreateProxyEnvironment(JsonProxyEnvironment environment)
        {
            return new ProxyEnvironment(
                GetEnvironment(environment.EnvironmentType!), 
                environment.EnvironmentName!,
                long.Parse(environment.RangeStart!),
                long.Parse(environment.RangeEnd!)
            );
        }

        private static EnvironmentType GetEnvironment(string environmentType)
        {
            // Matching is case-sensitive and accepts the same two values the validator allows.
            return environmentType switch
            {
                "demo" => EnvironmentType.Demo,
                "live" => EnvironmentType.Live,
                _ => throw new ArgumentOutOfRangeException("unknown type for environment type: " + environmentType)
            };
        }
    }
}
