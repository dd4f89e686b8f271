namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    public interface IAffectedSymbolItemViewModel
    {
    }
}
