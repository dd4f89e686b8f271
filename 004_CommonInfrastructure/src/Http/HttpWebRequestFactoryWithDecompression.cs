/*
 * Builds the same GET requests as the base factory, then turns on automatic gzip decompression of
 * responses.
 */
namespace Common.Infrastructure.Http
{
    public class HttpWebRequestFactoryWithDecompression : HttpWebRequestFactory
    {
        public override IHttpWebRequest GetRequest(string url)
        {
            var request = base.GetRequest(url);

            request.SetGZipCompressionMode();

            return request;
        }
    }
}
