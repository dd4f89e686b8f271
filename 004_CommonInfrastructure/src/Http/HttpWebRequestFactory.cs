/*
 * Creates GET requests that carry the process's default credentials and wraps each one in
 * HttpWebRequestImplementation, so callers depend only on IHttpWebRequest. GetRequest is virtual
 * so a subclass can adjust the wrapped request.
 */
using System.Net;

namespace Common.Infrastructure.Http
{
    public class HttpWebRequestFactory : IHttpWebRequestFactory
    {
        public virtual IHttpWebRequest GetRequest(string url)
        {
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            webRequest.Method = "GET";
            webRequest.Credentials = CredentialCache.DefaultCredentials;
            return new HttpWebRequestImplementation(webRequest);
        }

        public WebResponse GetResponse(WebRequest webRequest)
        {
            return webRequest.GetResponse();
        }
    }
}
