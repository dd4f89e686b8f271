/*
 * Decides which kind of title view the action bar shows and raises TypeChanged when that kind
 * changes. UpdateCurrentType recomputes it fully on construction, on each connection-status
 * invalidation and after each UI back-stack change. It gives priority to connection-independent
 * pages, then to the Connecting and WaitingForNetwork notices, then to the top view model's
 * selector interfaces. The top-view-model handler is narrower: it can only switch to PlainText,
 * and it leaves selector types to the next full update.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Main.ConnectionStatus;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.ActionBar
{
    [Export(InstanceKind.Single, typeof(ITitleViewTypeProvider))]
    public class TitleViewTypeProvider : ITitleViewTypeProvider, IDisposable
    {
        private readonly IConnectionStatusTypeValueSource _connectionStatusTypeValueSource;
        private readonly ITopViewModelService _topViewModelService;
        private readonly IUIBackStackMainThreadEventSource _uiBackStackMainThreadEventSource;
        private TitleViewType _currentType;

        public TitleViewTypeProvider(
            IConnectionStatusTypeValueSource connectionStatusTypeValueSource,
            ITopViewModelService topViewModelService,
            IUIBackStackMainThreadEventSource uiBackStackMainThreadEventSource)
        {
            _connectionStatusTypeValueSource = connectionStatusTypeValueSource;
            _topViewModelService = topViewModelService;
            _uiBackStackMainThreadEventSource = uiBackStackMainThreadEventSource;
            _connectionStatusTypeValueSource.Invalidated += ConnectionStatusTypeValueSourceOnInvalidated;
            _topViewModelService.ViewModelTypeExceptDialogsChanged += OnViewModelTypeExceptDialogsChanged;
            _uiBackStackMainThreadEventSource.AfterUIBackStackChanged += OnAfterUIBackStackChanged;
            UpdateCurrentType();
        }

        public TitleViewType CurrentType
        {
            get { return _currentType; }
            private set
            {
                // Equal values return early, so TypeChanged fires and the log entry is written
                // only on a real change.
                if (_currentType == value)
                    return;

                _currentType = value;
                _logger.Info($"TitleViewType set to {value}");
                TypeChanged?.Raise();
            }
        }

        public event Action TypeChanged;

        private void OnAfterUIBackStackChanged()
        {
            UpdateCurrentType();
        }

        private void OnViewModelTypeExceptDialogsChanged()
        {
            var viewModelType = _topViewModelService.ViewModelTypeExceptDialogs;
            // With no top view model, the current type is left unchanged.
            if (viewModelType == null)
                return;

            if (viewModelType.IsAssignableTo<IConnectionIndependentPageViewModel>())
            {
                CurrentType = TitleViewType.PlainText;
                return;
            }

            // While a connection notice is showing, a page change does not replace it.
            if (_connectionStatusTypeValueSource.Value == ConnectionStatusType.Connecting ||
                _connectionStatusTypeValueSource.Value == ConnectionStatusType.WaitingForNetwork)
                return;

            // A mismatch switches to PlainText, not to the computed type. Example: the current
            // type is SymbolSelector and the new top type implements only
            // IAccountSelectorProvider. The result is PlainText until UpdateCurrentType runs on
            // the next back-stack or connection change and yields AccountSelector.
            if (GetTitleViewType(viewModelType) != CurrentType)
                CurrentType = TitleViewType.PlainText;
        }

        private static TitleViewType GetTitleViewType(Type viewModelType)
        {
            if (viewModelType == null)
                return TitleViewType.PlainText;

            // The symbol selector is checked first, so a type implementing both provider
            // interfaces gets SymbolSelector. A null type, or one implementing neither interface,
            // gets PlainText.
            if (viewModelType.IsAssignableTo<ISymbolSelectorProvider>())
                return TitleViewType.SymbolSelector;

            if (viewModelType.IsAssignableTo<IAccountSelectorProvider>())
                return TitleViewType.AccountSelector;

            return TitleViewType.PlainText;
        }

        private void ConnectionStatusTypeValueSourceOnInvalidated()
        {
            UpdateCurrentType();
        }

        private void UpdateCurrentType()
        {
            var viewModelType = _topViewModelService.ViewModelTypeExceptDialogs;
            // A connection-independent page shows plain text even while connecting or waiting for
            // network.
            if (viewModelType != null && viewModelType.IsAssignableTo<IConnectionIndependentPageViewModel>())
            {
                CurrentType = TitleViewType.PlainText;
                return;
            }

            if (_connectionStatusTypeValueSource.Value == ConnectionStatusType.Connecting)
            {
                CurrentType = TitleViewType.ConnectionNotificationConnecting;
                return;
            }

            if (_connectionStatusTypeValueSource.Value == ConnectionStatusType.WaitingForNetwork)
            {
                CurrentType = TitleViewType.ConnectionNotificationWaitingForNetwork;
                return;
            }

            CurrentType = GetTitleViewType(viewModelType);
        }

        public void Dispose()
        {
            _connectionStatusTypeValueSource.Invalidated -= ConnectionStatusTypeValueSourceOnInvalidated;
            _topViewModelService.ViewModelTypeExceptDialogsChanged -= OnViewModelTypeExceptDialogsChanged;
            _uiBackStackMainThreadEventSource.AfterUIBackStackChanged -= OnAfterUIBackStackChanged;
        }

        /// <summary>
        /// Static field initializers run before the first instance is constructed, so the
        /// constructor's UpdateCurrentType call can already log even though this field is declared
        /// last.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("TitleViewTypeProvider");
    }
}
