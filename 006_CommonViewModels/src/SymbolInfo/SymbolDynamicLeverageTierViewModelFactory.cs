/*
 * Builds one leverage tier row from an already formatted volume label and leverage text. It does
 * no formatting itself, and each call returns a new instance.
 */
namespace Common.ViewModels.SymbolInfo
{
    using Core.Container.Attributes;
    
    [Export(InstanceKind.Single, typeof(ISymbolDynamicLeverageTierViewModelFactory))]
    public class SymbolDynamicLeverageTierViewModelFactory : ISymbolDynamicLeverageTierViewModelFactory
    {
        public ISymbolDynamicLeverageTierViewModel Create(string formattedVolume, string formattedLeverage)
        {
            return new SymbolDynamicLeverageTierViewModel(formattedVolume, formattedLeverage);
        }
    }
}
