/*
 * Supplies one multipart boundary and its encoded separator bytes, both created lazily on first
 * use. The class is registered as a single instance, so headers and bodies share the same
 * boundary. The boundary is a run of dashes followed by the current tick count in hex.
 * BoundaryBytes is CRLF--boundary CRLF in UTF-8.
 */
using System;
using System.Text;
using Core.Container.Attributes;

namespace Common.Infrastructure.Http
{
    [Export(InstanceKind.Single, typeof(IHttpRequestParameters))]
    public class HttpRequestParameters : IHttpRequestParameters
    {
        public Encoding Encoding => _encoding;

        public string Boundary => _boundary ?? (_boundary = CreateBoundary());
        public byte[] BoundaryBytes => _boundaryBytes ?? (_boundaryBytes = GetBoundaryBytes());

        private static readonly Encoding _encoding = Encoding.UTF8;

        private static string CreateBoundary()
        {
            return "----------------------------" + DateTime.Now.Ticks.ToString("x");
        }

        private byte[] GetBoundaryBytes()
        {
            return _encoding.GetBytes("\r\n--" + Boundary + "\r\n");
        }

        private string _boundary;
        private byte[] _boundaryBytes;
    }
}
