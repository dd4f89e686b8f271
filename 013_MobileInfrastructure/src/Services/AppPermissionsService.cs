/*
 * Asks the user for a platform permission through Xamarin.Essentials and reports whether it ends
 * up granted. The storage read and write methods each pick a permission type and forward to
 * RequestAsync. RequestAsync runs the check-and-prompt sequence on the UI thread through a
 * dispatcher that all instances share.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Xamarin.Essentials;
using Mobile.Domain.Application;
using Mobile.Domain.Services;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(IAppPermissionsService))]
    public class AppPermissionsService : IAppPermissionsService
    {
        private static IUIThreadDispatcher _uiThreadDispatcher;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AppPermissionsService");

        /// <summary>
        /// Resolved from the root container on first use and cached in the static field, so every
        /// instance uses the same dispatcher.
        /// </summary>
        private static IUIThreadDispatcher UIThreadDispatcher => _uiThreadDispatcher ??= RootResolver.Instance.Resolve<IUIThreadDispatcher>();
        public Task<bool> RequestStorageWriteAsync()
        {
            return RequestAsync<Permissions.StorageWrite>();
        }

        public Task<bool> RequestStorageReadAsync()
        {
            return RequestAsync<Permissions.StorageRead>();
        }

        public static async Task<bool> RequestAsync<T>() where T : Permissions.BasePermission, new()
        {
            // The outcome or exception comes back through this source, so the caller waits for the
            // permission result itself rather than for the dispatch call.
            TaskCompletionSource<bool> permissionGrantedTaskCompletionSource = new TaskCompletionSource<bool>();
            await UIThreadDispatcher.ExecuteAsync(async () =>
            {
                try
                {
                    var status = await Permissions.CheckStatusAsync<T>().ConfigureAwait(true);
                    // Prompts only when the permission is not already granted. Any status other
                    // than Granted after the prompt, such as Denied, yields false.
                    if (status != PermissionStatus.Granted)
                    {
                        _logger.Info("Show request permissions");
                        status = await Permissions.RequestAsync<T>().ConfigureAwait(true);
                        _logger.Info("Choice permission: " + status);
                    }
                    permissionGrantedTaskCompletionSource.TrySetResult(status == PermissionStatus.Granted);
                }
                catch (Exception e)
                {
                    permissionGrantedTaskCompletionSource.TrySetException(e);
                }
            }, priority: DispatcherPriority.Middle, cancellationToken: PublicCancellationToken.None);

            // An exception caught inside the dispatched work is rethrown to the caller here.
            return await permissionGrantedTaskCompletionSource.Task;
        }
    }
}
