/*
 * Formats leverage as a ratio, so 100 gives "1:100". The decimal is written with current-culture
 * formatting.
 */
using Core.Container.Attributes;

namespace Common.ViewModels.SymbolInfo {
    [Export(InstanceKind.Single, typeof(ISymbolDynamicLeverageTierLeverageFormattingService))]
    public class SymbolDynamicLeverageTierLeverageFormattingService : ISymbolDynamicLeverageTierLeverageFormattingService {
        public string Format(decimal leverage) => $"1:{leverage}";
    }
}
