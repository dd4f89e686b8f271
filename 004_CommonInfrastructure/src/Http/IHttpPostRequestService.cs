/*
 * Uploads content by HTTP POST and returns a string. The input is either upload parameters or a
 * raw URL, content type and stream.
 */
namespace Common.Infrastructure.Http
{
    using System.IO;

    using Common.Infrastructure.Api.UploadingParameters;

    public interface IHttpPostRequestService
    {
        string Upload(IUploadParameters uploadParameters);

        string Upload(string url, string contentType, Stream content);
    }
}
