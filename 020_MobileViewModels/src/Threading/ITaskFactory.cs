/*
 * Starts a function as a task and exposes its result through Task<TResult>.
 */
using System.Threading.Tasks;
using System;

namespace Mobile.ViewModels.Threading
{
    public interface ITaskFactory
    {
        Task<TResult> StartNew<TResult>(Func<TResult> function);
    }
}
