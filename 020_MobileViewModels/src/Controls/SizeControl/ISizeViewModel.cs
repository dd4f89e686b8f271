/*
 * Top-level size control holding the values view model, the size kind as a thread-safe value
 * source, and a limited-risk account flag.
 */
using Common.Domain.Sizes;

using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface ISizeViewModel : IViewModelWithValidation
    {
        ISizeValuesViewModel SizeValuesViewModel { get; }

        IThreadSafeValueSourceViewModel<UISizeKind> Kind { get; }

        bool IsLimitedRiskAccount { get; }
    }
}
