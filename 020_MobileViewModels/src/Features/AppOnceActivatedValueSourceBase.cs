/*
 * Provides a bool value that becomes true once the current app has matched a given app kind, and
 * never becomes false again. The constructor checks the current selection at once and subscribes
 * to the service's Changed event only if there is no match yet. Each change re-checks the
 * selection. On the first match the handler calls Invalidate, so the new CalculateValue result can
 * be picked up, and then detaches itself. Dispose detaches the handler for the case where no match
 * ever arrived.
 */
namespace Mobile.ViewModels.Features
{
    using System;
    using Common.Domain.ValueSources;
    using Core.Framework.Extension.Threading;
    using Mobile.Domain.Services.App;
    using Mobile.Domain.Services.Apps;

    public abstract class AppOnceActivatedValueSourceBase : ValueSource<bool>, IDisposable
    {
        private readonly ICurrentAppService _currentAppService;
        private readonly AppKind _desiredAppKind;
        private bool _desiredAppHasEverBeenSelected;

        protected AppOnceActivatedValueSourceBase(AppKind desiredAppKind, ICurrentAppService currentAppService)
            : base(ThreadKind.Main)
        {
            _desiredAppKind = desiredAppKind;
            _currentAppService = currentAppService;

            CheckCurrentApp();

            if (!_desiredAppHasEverBeenSelected)
            {
                _currentAppService.Changed += OnCurrentAppChanged;
            }
        }

        private void OnCurrentAppChanged()
        {
            CheckCurrentApp();

            if (!_desiredAppHasEverBeenSelected)
            {
                return;
            }

            Invalidate();
            // Detaching after the first match is enough because the flag cannot be reset, so later
            // changes could not alter the value.
            _currentAppService.Changed -= OnCurrentAppChanged;
        }

        private void CheckCurrentApp()
        {
            if (_currentAppService.SelectedApp != _desiredAppKind)
            {
                return;
            }

            _desiredAppHasEverBeenSelected = true;
        }

        /// <inheritdoc />
        protected override bool CalculateValue()
        {
            return _desiredAppHasEverBeenSelected;
        }

        public void Dispose()
        {
            _currentAppService.Changed -= OnCurrentAppChanged;
        }
    }
}
