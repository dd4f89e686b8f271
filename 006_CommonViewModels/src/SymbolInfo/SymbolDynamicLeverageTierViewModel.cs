/*
 * An immutable view model holding one dynamic leverage tier's volume and leverage as strings that
 * are already formatted.
 */
using System.ComponentModel;
using Core.Container.Attributes;

namespace Common.ViewModels.SymbolInfo {
    [Export(InstanceKind.PerDependency, typeof(ISymbolDynamicLeverageTierViewModel))]
    public class SymbolDynamicLeverageTierViewModel : ISymbolDynamicLeverageTierViewModel {
        public SymbolDynamicLeverageTierViewModel(string volume, string leverage) {
            Volume = volume;
            Leverage = leverage;
        }
        public string Leverage {
            get;
        }
        public string Volume {
            get;
        }
        /// <summary>
        /// Nothing here ever raises this event, because both properties are fixed in the
        /// constructor.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
