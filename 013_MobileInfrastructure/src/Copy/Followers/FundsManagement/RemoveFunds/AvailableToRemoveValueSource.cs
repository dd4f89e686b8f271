/*
 * Keeps an up-to-date amount that a follower can withdraw. The figure is the follower's available
 * funds, minus the minimum investment while copying is started. Loading runs inside a single async
 * operation that is started once at construction and again whenever the follower provider reports
 * an updated or replaced item or a readiness change. Each run stores the result in a field and
 * invalidates the value source, and CalculateValue returns that field. Dispose detaches both event
 * handlers and disposes the operation. The exported factory creates one instance per follower
 * provider and shares its services across all of them.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Repositories;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.FundsManagement.RemoveFunds;
using Mobile.Domain.Copy.Conversions;
using Mobile.ViewModels.Services.Copy;
using Common.Domain.Async;
using Common.Domain.Application.Ready;
using Common.Domain.ValueSources;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Copy.Followers.FundsManagement.RemoveFunds;

public sealed class AvailableToRemoveValueSource : ValueSource<decimal?>, IAvailableToRemoveValueSource
{
    private readonly IAvailableFundsService _availableFundsService;
    private readonly IRepositoryItemProvider<IFollower> _followerProvider;
    private readonly IMinInvestmentService _minInvestmentService;

    /// <summary>
    /// Wraps the token-taking RequestData overload, and every trigger goes through Start on this
    /// object.
    /// </summary>
    private readonly ISingularAsyncOperation _singularAsyncOperation;
    private decimal? _value;

    public AvailableToRemoveValueSource(IRepositoryItemProvider<IFollower> followerProvider,
        IAvailableFundsService availableFundsService,
        IMinInvestmentService minInvestmentService,
        ISingularAsyncOperationFactory singularAsyncOperationFactory)
    {
        _followerProvider = followerProvider;
        _availableFundsService = availableFundsService;
        _minInvestmentService = minInvestmentService;
        // The operation exists before the event handlers are attached, so an event raised right
        // after subscribing already has something to start.
        _singularAsyncOperation = singularAsyncOperationFactory.Create(RequestData);

        _followerProvider.ItemUpdatedOrReplaced += RequestData;
        _followerProvider.IsReadyChanged += RequestData;

        // The first load is requested immediately rather than waiting for a provider event.
        _singularAsyncOperation.Start();
    }

    /// <summary>
    /// This parameterless overload matches the provider event signature and only restarts the
    /// operation.
    /// </summary>
    private void RequestData()
    {
        _singularAsyncOperation.Start();
    }

    private async Task RequestData(IPublicCancellationToken publicCancellationToken)
    {
        // With no ready follower, the value is cleared to null and invalidated so consumers stop
        // showing a stale amount.
        if (!_followerProvider.IsReady || _followerProvider.Item == null)
        {
            _value = default;
            Invalidate();
            return;
        }

        var response = 
            await _availableFundsService.GetAvailableFundsAsync(
                _followerProvider.Item.TraderLogin,
                _followerProvider.Item.PlantId,
                returnUnrealizedFeesForSubAccount: true,
                publicCancellationToken);

        // A null response leaves the previous value in place and raises no invalidation.
        if (response == null)
        {
            return;
        }

        _value = response.AvailableFunds;
        
        // Readiness is checked again because it can change during the awaited call. The minimum
        // investment is subtracted only for a follower whose status is Started.
        if (_followerProvider.IsReady && _followerProvider.Item.FollowerStatus == FollowerStatus.Started)
        {
            var minInvestmentValue =
                await _minInvestmentService.CalculateMinInvestment(_followerProvider.Item, publicCancellationToken);
            // For example, available funds of 1000 with a minimum investment of 200 leave 800
            // available to remove.
            _value = _value - minInvestmentValue;
        }

        Invalidate();
    }

    /// <summary>
    /// The base value source reads the value through this override, which only returns the field
    /// last written by RequestData.
    /// </summary>
    protected override decimal? CalculateValue()
    {
        return _value;
    }

    public void Dispose()
    {
        _followerProvider.ItemUpdatedOrReplaced -= RequestData;
        _followerProvider.IsReadyChanged -= RequestData;
        _singularAsyncOperation.Dispose();
    }
}

/// <summary>
/// Exported as a single shared factory. Each call to Create builds a new value source bound to the
/// given follower provider.
/// </summary>
[Export(InstanceKind.Single, "Copy", typeof(IAvailableToRemoveValueSourceFactory))]
public sealed class AvailableToRemoveValueSourceFactory : IAvailableToRemoveValueSourceFactory
{
    private readonly IAvailableFundsService _availableFundsService;
    private readonly IMinInvestmentService _minInvestmentService;
    private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;

    public AvailableToRemoveValueSourceFactory(IAvailableFundsService availableFundsService,
        IMinInvestmentService minInvestmentService,
        ISingularAsyncOperationFactory singularAsyncOperationFactory)
    {
        _availableFundsService = availableFundsService;
        _minInvestmentService = minInvestmentService;
        _singularAsyncOperationFactory = singularAsyncOperationFactory;
    }
    
    public IAvailableToRemoveValueSource Create(IRepositoryItemProvider<IFollower> followerProvider)
    {
        return new AvailableToRemoveValueSource(followerProvider, _availableFundsService, _minInvestmentService, _singularAsyncOperationFactory);
    }
}
