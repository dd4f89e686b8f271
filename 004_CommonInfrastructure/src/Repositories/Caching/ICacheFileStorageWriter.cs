/*
 * Asynchronously writes an array of proto objects to a named file. The array parameter is called
 * protoDeals even though the type is generic.
 */
namespace Common.Infrastructure.Repositories.Caching
{
    using System.Threading.Tasks;

    public interface ICacheFileStorageWriter<in TProtoObject>
    {
        Task WriteAsync(string fileName, TProtoObject[] protoDeals);
    }
}
