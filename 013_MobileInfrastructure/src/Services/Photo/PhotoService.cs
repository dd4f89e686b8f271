/*
 * Gives the app photos as IFile values holding a name and a byte array, on top of whichever
 * IPhotoPluginWrapper is injected. Take and pick both read the wrapper's file fully into memory
 * through MakeFile and never throw. Every failure ends in a null result: a permission failure
 * raises the matching event on IMediaPermissionRequestFailedEventSource, a missing picked file
 * shows a toast, an InvalidOperationException is only logged, and anything else goes to the
 * dev-fail service. Initialization awaits the base first and then the wrapper's Initialize.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Async;
using Mobile.Domain.Services.Files;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Files;
using Plugin.Media.Abstractions;
using File = Mobile.Domain.Services.Files.File;

namespace Mobile.Infrastructure.Services.Photo
{
    [Export(InstanceKind.Single, typeof(IPhotoService))]
    public class PhotoService : AsyncInitializationObject, IPhotoService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PhotoService));
        private readonly IDevFailService _devFailService;
        private readonly IMediaPermissionRequestFailedEventSource _mediaPermissionRequestFailedEventSource;
        private readonly IPhotoPluginWrapper _photoPluginWrapper;
        private readonly IToastService _toastService;

        public PhotoService(IPhotoPluginWrapper photoPluginWrapper,
                            IDevFailService devFailService,
                            IMediaPermissionRequestFailedEventSource mediaPermissionRequestFailedEventSource,
                            IToastService toastService)
        {
            _photoPluginWrapper = photoPluginWrapper;
            _devFailService = devFailService;
            _mediaPermissionRequestFailedEventSource = mediaPermissionRequestFailedEventSource;
            _toastService = toastService;
        }

        public bool IsTakePhotoAvailable => _photoPluginWrapper.IsTakePhotoAvailable;

        public bool IsPickPhotoAvailable => _photoPluginWrapper.IsPickPhotoAvailable;

        public async Task<IFile> TakePhotoAsync(IPublicCancellationToken publicCancellationToken)
        {
            try
            {
                // The wrapper file stays open until MakeFile has copied its content and is
                // disposed afterwards; using accepts a null file, and MakeFile returns null for
                // it.
                using (var file = await _photoPluginWrapper.TakePhotoAsync())
                {
                    return await MakeFile(file);
                }
            }
            catch (PhotoPluginPermissionException ex)
            {
                _logger.Warn(ex);
                _mediaPermissionRequestFailedEventSource.RaiseForTakePhoto();
            }
            catch (InvalidOperationException ex)
            {
                _logger.Warn(ex);
            }
            catch (Exception ex)
            {
                _devFailService.FailIfNeeded("Exception was handled in TakePhotoAsync method.", ex);
            }

            // Callers cannot tell a cancelled capture from a handled failure; both give null.
            return null;
        }

        public async Task<IFile> PickPhotoAsync(IPublicCancellationToken publicCancellationToken)
        {
            try
            {
                using (var file = await _photoPluginWrapper.PickPhotoAsync())
                {
                    return await MakeFile(file);
                }
            }
            catch (PhotoPluginPermissionException ex)
            {
                _logger.Warn(ex);
                _mediaPermissionRequestFailedEventSource.RaiseForPickPhoto();
            }
            catch (MediaFileNotFoundException ex)
            {
                _logger.Warn(ex);
                _toastService.ShowSingleToast(MobileStrings.ErrorUnableToLocateMediaFile);
            }
            catch (InvalidOperationException ex)
            {
                _logger.Warn(ex);
            }
            catch (Exception ex)
            {
                _devFailService.FailIfNeeded("Exception was handled in PickPhotoAsync method.", ex);
            }

            return null;
        }

        protected override async Task InitializeAsync(IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(cancellationToken);
            // The wrapper's Initialize task goes through ContinueInBackgroundWhenCancelled with
            // the same token; its boolean result is not used.
            await _photoPluginWrapper.Initialize()
                                     .ContinueInBackgroundWhenCancelled(cancellationToken);
        }

        /// <summary>
        /// Returns null for a null file; otherwise copies the whole stream into memory, so an image
        /// is held entirely as a byte array.
        /// </summary>
        private static async Task<IFile> MakeFile(IPhotoFileWrapper file)
        {
            if (file == null)
            {
                return null;
            }

            using (var stream = new MemoryStream())
            {
                using (var fileStream = await file.OpenReadAsync())
                {
                    await fileStream.CopyToAsync(stream);
                }

                // ToArray gives an array sized exactly to the bytes copied, and the name comes
                // from the wrapper unchanged.
                return new File(file.Name, stream.ToArray());
            }
        }
    }
}
