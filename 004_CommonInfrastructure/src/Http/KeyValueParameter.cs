/*
 * Writes one plain multipart/form-data field: a Content-Disposition header with the key, a blank
 * line, and then the value. The whole part is encoded with the given encoding and sent in a single
 * write.
 */
using System.IO;
using System.Text;
using Common.Infrastructure.Api.UploadingParameters;

namespace Common.Infrastructure.Http
{
    public class KeyValueParameter : IUploadParameter
    {
        public KeyValueParameter(string key, string value, Encoding encoding)
        {
            _key = key;
            _value = value;
            _encoding = encoding;
        }

        public void Write(Stream stream)
        {
            // No CRLF follows the value. The next separator or the closing delimiter starts with
            // CRLF, and that ends the part.
            string content = $"Content-Disposition: form-data; name=\"{_key}\";\r\n\r\n" + _value;

            byte[] contentBytes = _encoding.GetBytes(content);
            stream.Write(contentBytes, 0, contentBytes.Length);
        }

        private readonly string _key;
        private readonly string _value;
        private readonly Encoding _encoding;
    }
}
