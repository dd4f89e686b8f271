/*
 * Serializes one multipart/form-data file part. It writes a header naming the form field and file
 * name, a blank line, and then the bytes of the data segment. The header is text in the given
 * encoding, while the payload bytes are written unchanged.
 */
using System;
using System.IO;
using System.Text;
using Common.Infrastructure.Api.UploadingParameters;

namespace Common.Infrastructure.Http
{
    public class FileParameter : IUploadParameter
    {
        public FileParameter(string key, string fileName, ArraySegment<byte> data, Encoding encoding)
        {
            _key = key;
            _fileName = fileName;
            _data = data;
            _encoding = encoding;
        }

        public void Write(Stream stream)
        {
            // The content type is fixed to a zip type whatever the data is, and no boundary is
            // written here because the caller writes one before each part.
            string content = $"Content-Disposition: form-data; name=\"{_key}\"; filename=\"{_fileName}\"\r\nContent-Type: application/x-zip-compressed\r\n\r\n";

            byte[] contentBytes = _encoding.GetBytes(content);
            stream.Write(contentBytes, 0, contentBytes.Length);
            stream.Write(_data);
        }

        private readonly string _key;
        private readonly string _fileName;
        private readonly ArraySegment<byte> _data;
        private readonly Encoding _encoding;
    }
}
