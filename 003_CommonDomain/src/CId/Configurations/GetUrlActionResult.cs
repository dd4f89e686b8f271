using Common.Domain.Connection;
using Common.Domain.Connection.Promises;

namespace Common.Domain.CId.Configurations
{
    /// <summary>The result to receive the url or the social login</summary>
    public class GetUrlActionResult : ServerResult
    {
        /// <summary>The url for default browser</summary>
        public string UrlForDefaultBrowser { get; }

        /// <summary>The url of facebook</summary>
        public string UrlForFacebook { get; set; }

        /// <summary>The url of google</summary>
        public string UrlForGoogle { get; set; }


        /// <summary>Create a GetUrlActionResult</summary>
        public GetUrlActionResult(string urlForDefaultBrowser, string urlForFacebook, string urlForGoogle)
        {
            // The Facebook and Google URLs stay settable after construction, while the
            // default-browser URL cannot change.
            UrlForDefaultBrowser = urlForDefaultBrowser;
            UrlForFacebook = urlForFacebook;
            UrlForGoogle = urlForGoogle;
        }

        /// <summary>Create a GetUrlActionResult</summary>
        public GetUrlActionResult(Error error) : base(error)
        {
        }
    }
}
