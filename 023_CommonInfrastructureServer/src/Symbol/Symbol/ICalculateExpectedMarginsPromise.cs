using Common.Domain.Promises;
using Common.ViewModels.Symbols;

namespace Common.Infrastructure.Server.Symbol.Symbol
{
    /// <summary>
    /// Asks the server for the margin trades of some volumes or stakes of a symbol would take.
    /// </summary>
    public interface ICalculateExpectedMarginsPromise : IPromise<CalculateExpectedMarginsResult>
    {
    }
}
