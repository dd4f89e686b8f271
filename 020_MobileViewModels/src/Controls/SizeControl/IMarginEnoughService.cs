/*
 * Asynchronously checks whether margin is enough for a size on a symbol, and also reports its
 * ready status.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;
using Common.Domain.Sizes;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface IMarginEnoughService : IReadyStatusProviderExtended
    {
        Task<bool> IsEnoughAsync(ISymbol symbolModel, Size size);
    }
}
