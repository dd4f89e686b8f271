/*
 * Test tool service that runs garbage collection asynchronously and returns a task.
 */
using System.Threading.Tasks;

namespace Mobile.ViewModels.TestTools.GC
{
    public interface ICollectGarbageTestToolService
    {
        Task CollectGarbageAsync();
    }
}
