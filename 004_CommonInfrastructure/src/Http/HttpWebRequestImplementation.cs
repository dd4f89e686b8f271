/*
 * Thin wrapper that exposes only the parts of an HttpWebRequest used here: cookies, the server
 * certificate, gzip decompression and a synchronous GetResponse.
 */
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Common.Infrastructure.Http
{
    public class HttpWebRequestImplementation : IHttpWebRequest
    {
        public HttpWebRequestImplementation(HttpWebRequest httpWebRequest)
        {
            _httpWebRequest = httpWebRequest;
        }

        public CookieContainer CookieContainer
        {
            get { return _httpWebRequest.CookieContainer; }
            set { _httpWebRequest.CookieContainer = value; }
        }

        /// <summary>
        /// Read from the request's ServicePoint, so it is the certificate of the connection
        /// endpoint, and it is null when no secure connection has been made.
        /// </summary>
        public X509Certificate Certificate => _httpWebRequest.ServicePoint.Certificate;

        public void SetGZipCompressionMode()
        {
            // Replaces any earlier decompression setting rather than adding GZip to it.
            _httpWebRequest.AutomaticDecompression = DecompressionMethods.GZip;
        }

        public WebResponse GetResponse()
        {
            return _httpWebRequest.GetResponse();
        }
        
        private readonly HttpWebRequest _httpWebRequest;
    }
}
