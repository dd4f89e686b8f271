/*
 * Size input state with validation: the current nullable value, a label, and predefined size items
 * delivered through a thread-safe value source. It also exposes the size constraints.
 */
using System.Collections.Generic;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface ISizeValuesViewModel : IViewModelWithValidation
    {
        decimal? Value { get; }

        string Label { get; }
        
        IThreadSafeValueSourceViewModel<IEnumerable<SizeControlItem>> PredefinedValues { get; }

        ISizeConstraints Constraints { get; }        
    }
}
