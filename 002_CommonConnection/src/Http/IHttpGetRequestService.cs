/*
 * Runs a GET for a URL on a given task scheduler and returns a string asynchronously.
 */
using System.Threading.Tasks;

namespace Common.Connection.Http
{
    public interface IHttpGetRequestService
    {
        Task <string> Execute(string url, TaskScheduler taskScheduler);
    }
}
