/*
 * Info item with a header that lists a deal's offset view models. IsEmpty lets a view check for
 * content without enumerating the sequence.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;
using Mobile.ViewModels.Details;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
    public interface IDealOffsetListInfoItemViewModel : IInfoItemViewModelWithHeader
    {
        IEnumerable<IDealOffsetViewModel> OffsetViewModels { get; }
        bool IsEmpty { get; }
    }
}
