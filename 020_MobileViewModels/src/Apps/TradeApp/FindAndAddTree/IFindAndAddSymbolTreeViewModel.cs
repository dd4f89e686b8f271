using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// Full-screen symbol picker that offers a flat list and a grouped tree.
    /// </summary>
    public interface IFindAndAddSymbolTreeViewModel : IFullScreenViewModel, IAnalyticIdProvider
    {
        [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")] IMobileCommand ApplyCommand { get; }

        IEnumerable<ILightSymbolViewModel> Symbols { get; }
        /// <summary>
        /// Check AreGroupedSymbolsVisible to decide whether the grouped or the flat view is shown.
        /// </summary>
        IExpandableCollectionAdapter GroupedSymbols { get; }

        [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
        bool AreGroupedSymbolsVisible { get; }

        [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
        string FilterText { get; set; }

        [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
        IMobileCommand ClearFilterCommand { get; }

        [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
        bool IsLoading { get; }

        [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
        string FindSymbolHint { get; }
    }
}
