/*
 * Declares how a symbol status is built from one set of input parameters.
 */
namespace Common.Domain.Symbols.SymbolStatus.Factories
{
    public interface ISymbolStatusFactory
    {
        ISymbolStatus Create(ISymbolStatusParams symbolStatusParams);
    }
}
