/*
 * Creates wrapped requests from a URL and gets the response for a plain WebRequest.
 */
namespace Common.Infrastructure.Http
{
    using System.Net;

    public interface IHttpWebRequestFactory
    {
        IHttpWebRequest GetRequest(string url);

        WebResponse GetResponse(WebRequest webRequest);
    }
}
