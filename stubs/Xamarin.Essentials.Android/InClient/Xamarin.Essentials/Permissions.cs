namespace Xamarin.Essentials
{
    /// <summary>
    /// Xamarin.Essentials' <c>Permissions</c> as its Android build has it (<see cref="BasePlatformPermission.RequiredPermissions"/>),
    /// compiled into Client in place of the portable build's, which cannot gain that member. Only what the
    /// parts call. The device user allows each permission the app asks for; a permission not asked for yet
    /// is denied, except one that needs no asking (not a runtime permission).
    /// </summary>
    public static class Permissions
    {
        private static readonly HashSet<string> _granted = new HashSet<string>();

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>()
            where TPermission : BasePermission, new()
            => new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>()
            where TPermission : BasePermission, new()
            => new TPermission().RequestAsync();

        public abstract class BasePermission
        {
            public abstract Task<PermissionStatus> CheckStatusAsync();

            public abstract Task<PermissionStatus> RequestAsync();
        }

        public class BasePlatformPermission : BasePermission
        {
            public virtual (string androidPermission, bool isRuntime)[] RequiredPermissions => Array.Empty<(string, bool)>();

            public override Task<PermissionStatus> CheckStatusAsync()
            {
                lock (_granted)
                {
                    var granted = RequiredPermissions.All(p => !p.isRuntime || _granted.Contains(p.androidPermission));
                    return Task.FromResult(granted ? PermissionStatus.Granted : PermissionStatus.Denied);
                }
            }

            public override Task<PermissionStatus> RequestAsync()
            {
                lock (_granted)
                {
                    foreach (var (androidPermission, _) in RequiredPermissions)
                    {
                        _granted.Add(androidPermission);
                    }
                }

                return Task.FromResult(PermissionStatus.Granted);
            }
        }

        public class StorageRead : BasePlatformPermission
        {
            public override (string androidPermission, bool isRuntime)[] RequiredPermissions =>
                new[] { ("android.permission.READ_EXTERNAL_STORAGE", true) };
        }

        public class StorageWrite : BasePlatformPermission
        {
            public override (string androidPermission, bool isRuntime)[] RequiredPermissions =>
                new[] { ("android.permission.WRITE_EXTERNAL_STORAGE", true) };
        }
    }
}
