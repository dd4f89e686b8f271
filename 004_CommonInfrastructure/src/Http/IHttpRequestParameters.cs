/*
 * Supplies the text encoding plus a boundary, given both as a string and as bytes.
 */
namespace Common.Infrastructure.Http
{
    using System.Text;

    public interface IHttpRequestParameters
    {
        Encoding Encoding { get; }

        string Boundary { get; }

        byte[] BoundaryBytes { get; }
    }
}
