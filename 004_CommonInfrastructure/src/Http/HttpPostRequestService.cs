/*
 * Sends POST requests through a proxy from the connection layer and returns the response body as
 * text. The multipart Upload first writes every upload parameter into a memory buffer, so the
 * exact body length is known before the request stream is opened. The other Upload copies a
 * caller-supplied stream under the caller's content type. Both paths set default credentials,
 * write the body, close the request stream, and then read the response synchronously. The boundary
 * in the Content-Type header and the separators in the body both come from the same
 * IHttpRequestParameters, so they agree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Common.Infrastructure.Api.UploadingParameters;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Http
{
    public class HttpPostRequestService: IHttpPostRequestService
    {
        public HttpPostRequestService(IHttpRequestParameters httpRequestParameters, Common.Connection.Connection.IHttpProxyProvider proxyProvider)
        {
            _httpRequestParameters = httpRequestParameters;
            _proxyProvider = proxyProvider;
        }

        /// <summary>
        /// ContentLength is set from the buffered length before GetRequestStream, because the body
        /// size must be fixed before writing starts.
        /// </summary>
        public string Upload(IUploadParameters uploadParameters)
        {
            var stream = new MemoryStream();

            _logger.Info("Writing parameters");

            WriteParameters(stream, uploadParameters.Parameters);
            
            var httpRequest = CreateUploadHttpRequest(uploadParameters.Url);
            httpRequest.ContentLength = stream.Length;
            Stream outputStream = httpRequest.GetRequestStream();

            _logger.Info("Sending request");

            stream.WriteTo(outputStream);
            stream.Position = 0;
            
            // Closing the request stream completes the body, and GetResponse is called only after
            // that.
            outputStream.Close();
            stream.Close();

            var response = GetResponse(httpRequest);
            _logger.Info(response);
            return response;
        }

        /// <summary>
        /// Rewinds the content first, so the stream must be seekable. Its full Length is sent no
        /// matter where the caller left its position.
        /// </summary>
        public string Upload(string url, string contentType, Stream content)
        {
            content.Position = 0;
            var httpRequest = CreateJsonHttpRequest(url, contentType);
            httpRequest.ContentLength = content.Length;
            Stream outputStream = httpRequest.GetRequestStream();
            content.CopyTo(outputStream);
            outputStream.Close();

            return GetResponse(httpRequest);
        }

        /// <summary>
        /// Unlike the multipart request, KeepAlive is off here, so the connection is not kept for
        /// reuse.
        /// </summary>
        private HttpWebRequest CreateJsonHttpRequest(string uri, string contentType)
        {
            Common.Connection.Connection.IWebProxyWrapper proxyWrapper = _proxyProvider.Create();

            var httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            httpWebRequest.Proxy = (IWebProxy)proxyWrapper.WebProxy;
            httpWebRequest.ContentType = contentType;
            httpWebRequest.Method = "POST";
            httpWebRequest.KeepAlive = false;
            httpWebRequest.Credentials = CredentialCache.DefaultCredentials;
            return httpWebRequest;
        }

        /// <summary>
        /// For parameters A and B the body is: CRLF--b CRLF, then A, then CRLF--b CRLF, then B,
        /// then CRLF--b--CRLF. Each part's own bytes sit between the separators.
        /// </summary>
        private void WriteParameters(Stream stream, IEnumerable<IUploadParameter> parameters)
        {
            // The boundary comes before every part, and the body ends with the closing delimiter,
            // which carries the trailing "--".
            foreach (IUploadParameter uploadParameter in parameters)
            {
                stream.Write(_httpRequestParameters.BoundaryBytes, 0, _httpRequestParameters.BoundaryBytes.Length);
                uploadParameter.Write(stream);
            }
            // The closing delimiter is ASCII-encoded while the separators use the shared encoding.
            // The bytes still match, because the boundary contains only dashes and hex digits.
            var closingBytes = Encoding.ASCII.GetBytes("\r\n--" + _httpRequestParameters.Boundary + "--\r\n");
            stream.Write(closingBytes, 0, closingBytes.Length);
        }

        /// <summary>
        /// The boundary in Content-Type must be the same string that WriteParameters wrote into the
        /// body. Otherwise the server cannot split the parts.
        /// </summary>
        private HttpWebRequest CreateUploadHttpRequest(Uri uri)
        {
            Common.Connection.Connection.IWebProxyWrapper proxyWrapper = _proxyProvider.Create();

            var httpWebRequest = (HttpWebRequest)WebRequest.Create(uri);
            httpWebRequest.Proxy = (IWebProxy)proxyWrapper.WebProxy;
            httpWebRequest.ContentType = "multipart/form-data; boundary=" + _httpRequestParameters.Boundary;
            httpWebRequest.Method = "POST";
            httpWebRequest.KeepAlive = true;
            httpWebRequest.Credentials = CredentialCache.DefaultCredentials;
            return httpWebRequest;
        }

        /// <summary>
        /// GetResponse throws WebException for error status codes, so a failed upload reaches the
        /// caller of Upload as an exception, not as response text.
        /// </summary>
        private static string GetResponse(WebRequest httpRequest)
        {
            var webResponse = httpRequest.GetResponse();
            var responseString = new StreamReader(webResponse.GetResponseStream()).ReadToEnd();
            webResponse.Close();
            return responseString;
        }

        private readonly IHttpRequestParameters _httpRequestParameters;
        private readonly Common.Connection.Connection.IHttpProxyProvider _proxyProvider;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("HttpPostRequestService");
    }
}
