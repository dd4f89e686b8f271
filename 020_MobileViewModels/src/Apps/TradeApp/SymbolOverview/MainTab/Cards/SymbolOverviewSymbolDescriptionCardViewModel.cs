/*
 * Loads and displays a symbol's HTML description and logo image. The constructor hooks the
 * repository's IsReadyChanged event and calls TryGetDataAsync once. Data is therefore fetched
 * immediately if the repository is ready, or on a later readiness change. Each completed fetch
 * stores the description and refreshes the calculated fields, which start from fallbacks of false,
 * an empty string and an empty byte array. Dispose unhooks the event and cancels the shared token.
 */
using System;
using System.Threading;

using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Common.Domain.Symbols;
using Common.Domain.SymbolDescription;
using Mobile.ViewModels.Base;
using Common.ViewModels.SymbolInfo;
using Common.ViewModels.Threading;
using static Core.Framework.Extension.Extensions.StringExtensions;
using System.Linq;
using static Common.Domain.Extensions.ReadyStatusProviderExtensions;
using static Common.Domain.Promises.PromiseExtensions;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Export(InstanceKind.PerDependency, typeof(ISymbolOverviewSymbolDescriptionCardViewModel))]
    public class SymbolOverviewSymbolDescriptionCardViewModel : ViewModel, ISymbolOverviewSymbolDescriptionCardViewModel
    {
        /// <summary>
        /// One source shared by every fetch. Dispose cancels it, and TryGetDataAsync checks it
        /// before starting a request.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly ICalculatedField<string> _descriptionHtmlField;
        private readonly ICalculatedField<bool> _isImageVisibleField;
        private readonly ICalculatedField<bool> _isVisibleField;
        private readonly ISymbolDescriptionRepository _symbolDescriptionRepository;
        private readonly ICalculatedField<byte[]> _symbolLogoByteArrayField;
        private readonly ISymbol _symbolModel;
        /// <summary>
        /// Replaced by each completed fetch. It may become null, which TryGetDataAsync handles.
        /// </summary>
        private ISymbolDescription _symbolDescription;

        public SymbolOverviewSymbolDescriptionCardViewModel(ISymbol symbolModel,
            ISymbolDescriptionRepository symbolDescriptionRepository)
        {
            _symbolModel = symbolModel;
            _symbolDescriptionRepository = symbolDescriptionRepository;

            _symbolDescriptionRepository.IsReadyChanged += TryGetDataAsync;
            _cancellationTokenSource = new CancellationTokenSource();

            // True only when an image array exists and contains at least one byte. The last
            // argument supplies false.
            _isImageVisibleField = this.CreateCalculatedField(
                nameof(IsImageVisible),
                () => _symbolDescription?.ImageByteArray != null && _symbolDescription.ImageByteArray.Any(),
                false);

            // Requires a loaded description whose DescriptionHtml has characters according to
            // HasChars.
            _isVisibleField = this.CreateCalculatedField(
                nameof(IsVisible),
                () => _symbolDescription != null && _symbolDescription.DescriptionHtml.HasChars(),
                false);

            _descriptionHtmlField = this.CreateCalculatedField(
                nameof(DescriptionHtml),
                () => _symbolDescription?.DescriptionHtml,
                string.Empty);

            // Registered under the name ImageByteArray to match the public property that exposes
            // it.
            _symbolLogoByteArrayField = this.CreateCalculatedField(
                "ImageByteArray",
                () => _symbolDescription?.ImageByteArray,
                Array.Empty<byte>());

            // First attempt. If the repository is not ready yet, the IsReadyChanged handler makes
            // the next attempt.
            TryGetDataAsync();
        }

        public bool IsVisible => _isVisibleField.Value;

        public string DescriptionHtml => _descriptionHtmlField.Value;

        public byte[] ImageByteArray => _symbolLogoByteArrayField.Value;

        public bool IsImageVisible => _isImageVisibleField.Value;

        /// <summary>
        /// Declared async void so the same method can serve as the IsReadyChanged handler.
        /// </summary>
        private async void TryGetDataAsync()
        {
            // Skips the request when the repository is not ready or the token has been cancelled.
            if (_symbolDescriptionRepository.IsNotReady() || _cancellationTokenSource.Token.IsCancellationRequested)
                return;

            SymbolDescriptionResult result =
                await _symbolDescriptionRepository.GetAsync(_symbolModel.Id, _cancellationTokenSource.Token)
                    .AsTaskWithoutException();

            // A null description still refreshes IsVisible, turning the card off. The other three
            // fields are refreshed only when a description exists, so otherwise they keep their
            // previous values.
            _symbolDescription = result.SymbolDescription;
            _isVisibleField.Refresh();

            if (_symbolDescription != null)
            {
                _descriptionHtmlField.Refresh();
                _symbolLogoByteArrayField.Refresh();
                _isImageVisibleField.Refresh();
            }
        }

        public void Dispose()
        {
            _symbolDescriptionRepository.IsReadyChanged -= TryGetDataAsync;
            _cancellationTokenSource.CancelAndDispose();
        }
    }
}
