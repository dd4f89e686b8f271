/*
 * Describes featured brokers for mobile. Each broker has a name, a generic URL and
 * platform-specific Android and iOS URLs, and the configuration wraps an array of them.
 */
namespace Common.Domain.Application.Configuration
{
    public class MobileFeaturedBroker
    {
        public string Name { get; }
        public string Url { get; }
        public string UrlAndroid { get; }
        public string UrlIos { get; }

        public MobileFeaturedBroker(string name, string url, string urlAndroid, string urlIos)
        {
            Name = name;
            Url = url;
            UrlAndroid = urlAndroid;
            UrlIos = urlIos;
        }
    }

    public class MobileFeaturedBrokersConfiguration
    {
        /// <summary>
        /// The array is stored by reference, so the caller still holds it and can change its
        /// elements.
        /// </summary>
        public MobileFeaturedBroker[] FeaturedBrokers { get; }

        public MobileFeaturedBrokersConfiguration(MobileFeaturedBroker[] featuredBrokers)
        {
            FeaturedBrokers = featuredBrokers;
        }
    }
}
