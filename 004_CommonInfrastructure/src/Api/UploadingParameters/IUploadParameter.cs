using System.IO;

namespace Common.Infrastructure.Api.UploadingParameters
{
    /// <summary>
    /// One part of a multipart upload, written straight into the request body.
    /// </summary>
    public interface IUploadParameter
    {
        void Write(Stream stream);
    }
}
