/*
 * Tracks the plant status of the account currently selected for starting a copy. Each change of
 * the selected account starts a new asynchronous lookup. A version counter makes sure that only
 * the lookup started last may write the value, so an older lookup that finishes later cannot
 * overwrite a newer one. A missing account, a cancelled lookup or an empty result all set the
 * value to null and raise invalidation. Dispose unsubscribes and cancels the token.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using System;
using Common.Domain.Extensions;
using Common.Domain.ValueSources;

namespace Mobile.Infrastructure.Copy.PlantStatuses;

/// <summary>
/// Exported per dependency, so each consumer gets its own instance, subscription and cancellation
/// token.
/// </summary>
[Export(InstanceKind.PerDependency, "Copy", typeof(ISelectedAccountPlantStatusValueSource))]
public class SelectedAccountPlantStatusValueSource : AbstractValueSource<PlantStatus?>, ISelectedAccountPlantStatusValueSource
{
    private readonly IPrivateCancellationToken _instanceCancellationToken;
    private readonly IPlantStatusProvider _plantStatusProvider;
    private readonly ISelectedAccountProvider _selectedAccountProvider;
    private PlantStatus? _value;
    /// <summary>
    /// The counter is incremented by every calculation; a lookup stores its result only if the
    /// counter still equals the number it took when it started.
    /// </summary>
    private int _calculationVersion;

    public SelectedAccountPlantStatusValueSource(ISelectedAccountProvider selectedAccountProvider,
        IPlantStatusProvider plantStatusProvider,
        IPrivateCancellationTokenFactory privateCancellationTokenFactory)
    {
        _selectedAccountProvider = selectedAccountProvider;
        _plantStatusProvider = plantStatusProvider;
        _instanceCancellationToken = privateCancellationTokenFactory.Create();

        _selectedAccountProvider.SelectedAccountChanged += CalculateValueAsync;

        CalculateValueAsync();
    }

    public override PlantStatus? Value => _value;

    private async void CalculateValueAsync()
    {
        // The counter is bumped before the null-account check, so clearing the selection also
        // makes any pending lookup for the previous account stale.
        var calculationVersion = ++_calculationVersion;
        if (_selectedAccountProvider.SelectedAccount == null)
        {
            _value = null;
            Invalidate();
            return;
        }

        var accountPlantStatus = await _plantStatusProvider.GetPlantStatusAsync(_selectedAccountProvider.SelectedAccount.PlantId, _instanceCancellationToken.PublicToken)
            .HandleCancellationForValueTypeResult();

        // A newer calculation has started since this lookup began, so its result is stale.
        if (calculationVersion != _calculationVersion)
        {
            return;
        }

        // After disposal, or when the lookup returns no value, the status is reported as null
        // rather than keeping the old value.
        if (_instanceCancellationToken.IsCanceled || !accountPlantStatus.HasValue)
        {
            _value = null;
            Invalidate();
            return;
        }

        _value = accountPlantStatus;
        Invalidate();
    }

    /// <summary>
    /// The event handler is removed before cancelling, so no new calculation can start while the
    /// pending lookup is shutting down.
    /// </summary>
    public void Dispose()
    {
        _selectedAccountProvider.SelectedAccountChanged -= CalculateValueAsync;
        _instanceCancellationToken.Cancel();
    }
}
