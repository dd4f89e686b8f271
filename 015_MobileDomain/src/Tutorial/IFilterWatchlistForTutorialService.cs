/*
 * Declares an asynchronous filter over symbol names that returns a string array.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Tutorial
{
    public interface IFilterWatchlistForTutorialService
    {
        Task<string[]> Filter(string[] symbolNames, IPublicCancellationToken publicCancellationToken);
    }
}
