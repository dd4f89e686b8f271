/*
 * Wraps a view model that is created and disposed on a given dispatcher at low priority rather
 * than on the constructing thread. The constructor queues creation; Dispose cancels a private
 * token and queues disposal only if creation got past its check. A lock around the token check and
 * the flag keeps creation and Dispose from both missing each other.
 */
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Base;
using System;
using System.Threading;

namespace Mobile.ViewModels.Chart.Threading;

public abstract class CrossThreadViewModelAdapterBase<TViewModel> : ViewModel, IDisposable
    where TViewModel : IDisposable
{
    /// <summary>
    /// Low priority is used for both the creation and the disposal posts.
    /// </summary>
    private const DispatcherPriority DispatcherPriority = Core.Framework.Extension.Threading.DispatcherPriority.Low;
    private readonly IThreadDispatcher _dispatcher;
    private readonly IPrivateCancellationToken _privateCancellationToken;
    private readonly Func<TViewModel> _viewModelFactory;
    private readonly object _syncObject = new();
    private bool _valueCreated;
    private TViewModel _viewModel;

    protected TViewModel ViewModel
    {
        get => _viewModel;
        private set
        {
            _viewModel = value;
            RaiseAllPropertiesChanged();
        }
    }

    protected CrossThreadViewModelAdapterBase(Func<TViewModel> viewModelFactory, IThreadDispatcher dispatcher,
        IPrivateCancellationTokenFactory privateCancellationTokenFactory)
    {
        _viewModelFactory = viewModelFactory;
        _dispatcher = dispatcher;
        _privateCancellationToken = privateCancellationTokenFactory.Create();

        // Dispose cancels this token, so a creation still in the queue may be dropped; CreateValue
        // also checks it in case the call has already started.
        _dispatcher.ExecuteAsync(CreateValue, DispatcherPriority, _privateCancellationToken.SystemThreadingToken);
    }

    private void CreateValue()
    {
        // Either this sees the cancellation and returns, or it sets the flag first and Dispose,
        // taking the same lock, then queues disposal.
        lock (_syncObject)
        {
            if (_privateCancellationToken.IsCanceled)
                return;
            _valueCreated = true;
        }

        // The setter raises all property changes, so bindings re-read the adapter once the wrapped
        // view model exists.
        ViewModel = _viewModelFactory();
        _valueCreated = true;
    }

    private void DisposeViewModel()
    {
        ViewModel.Dispose();
    }

    #region IDisposable

    public void Dispose()
    {
        lock (_syncObject)
        {
            _privateCancellationToken.Cancel();
            // CancellationToken.None is used because the private token was just cancelled and
            // would stop the disposal from running.
            if (_valueCreated)
                _dispatcher.ExecuteAsync(DisposeViewModel, DispatcherPriority, CancellationToken.None);
        }
    }

    #endregion
}
