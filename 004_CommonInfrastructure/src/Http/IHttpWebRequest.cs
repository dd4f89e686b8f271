/*
 * Wraps an HTTP web request: a settable cookie container, a read-only certificate, a switch to
 * GZip compression, and a call that gets the response.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Common.Infrastructure.Http
{
    public interface IHttpWebRequest
    {
        CookieContainer CookieContainer { get; set; }

        X509Certificate Certificate { get; }

        void SetGZipCompressionMode();

        WebResponse GetResponse();
    }
}
