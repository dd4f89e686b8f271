/*
 * Fetches the bytes of one image from the repository as soon as it is built and publishes them
 * through a change-notifying property. The fetch task is kept as Initialization so callers can
 * await it, and Dispose cancels the same private token whose public side was given to the fetch.
 */
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists
{
    [Export(InstanceKind.PerDependency, typeof (IImageViewModel))]
    public class ImageViewModel : ViewModel,IImageViewModel
    {
        #region Constructors

        private readonly string _url;
        /// <summary>
        /// Owned by this instance: its public token goes to the repository, and Cancel is called on
        /// it in Dispose.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IImageRepository _imageRepository;

        

        public ImageViewModel( string url,  IImageRepository imageRepository, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _url = url;
            _imageRepository = imageRepository;
            _cancellationToken = privateCancellationTokenFactory.Create();
            // Loading begins inside the constructor, so the url and repository fields must be set
            // before this call.
            Initialization = GetImage();
        }

        #endregion

        #region Properties

        private byte[] _image;
        public byte[] Image
        {
            get { return _image; }
            // The setter is private so that only the fetch can assign the bytes, and each
            // assignment notifies bound views.
            private set
            {
                _image = value;
                RaisePropertyChanged(nameof(Image));
            }
        }
        #endregion
        
        #region Implementation of IAsyncInitialization
        public Task Initialization { get; }
        #endregion
        private async Task GetImage()
        {
            // Image stays null until the awaited fetch returns. HandleCancellation is applied to
            // the fetch task before it is awaited.
            Image = await _imageRepository.GetImageAsync(_url, _cancellationToken.PublicToken).HandleCancellation();
        }
        public void Dispose()
        {
            _cancellationToken.Cancel();
        }
    }
}
