// Stand-in for Plugin.Permissions (CrossPermissions.Current with CheckPermissionStatusAsync and
// RequestPermissionsAsync, Permission, PermissionStatus): only what the pages call. A permission is
// granted unless Android.App.DeviceSettings.DeniedPermissions names it; asked for it (kept in
// DeviceSettings.PermissionsAsked, as Android shows its dialog), the user keeps the answer the
// device has.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Calendar,
        Camera,
        Location,
        Storage,
    }

    public enum PermissionStatus
    {
        Denied,
        Granted,
    }
}

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();
    }

    public class PermissionsImplementation
    {
        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission) =>
            Task.FromResult(StatusOf(permission));

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            lock (DeviceSettings.PermissionsAsked) DeviceSettings.PermissionsAsked.AddRange(permissions.Select(p => p.ToString()));
            return Task.FromResult(permissions.Distinct().ToDictionary(p => p, StatusOf));
        }

        static PermissionStatus StatusOf(Permission permission) =>
            DeviceSettings.DeniedPermissions.Contains(permission.ToString()) ? PermissionStatus.Denied : PermissionStatus.Granted;
    }
}
