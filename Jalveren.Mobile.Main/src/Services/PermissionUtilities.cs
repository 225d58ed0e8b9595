/*
 * Checks whether the app holds camera, location, storage and calendar permissions, querying each
 * one in turn. Every check goes through one helper that reads the current status without
 * requesting anything and treats any failure as not granted. The combined result pairs an overall
 * flag with the array of permissions found missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace Jalveren.Mobile.Main.Services
{
    public class PermissionUtilities
    {
        public static async Task<Tuple<bool, Permission[]>> JalverenPermissionsEnabled()
        {
            // The missing permissions are collected in check order, camera, location, storage,
            // calendar, so the array keeps that order.
            List<Permission> noPermissions = new List<Permission>();

            //Is camera permission enabled
            var camResult = await CheckCameraPermissions();
            if (!camResult)
            {
                noPermissions.Add(Permission.Camera);
            }

            //Is location permission enabled
            var locResult = await CheckLocationPermissions();
            if (!locResult)
            {
                noPermissions.Add(Permission.Location);
            }

            //Is storage permission enabled
            var storageResult = await CheckStoragePermissions();
            if (!storageResult)
            {
                noPermissions.Add(Permission.Storage);
            }

            //Is calendar permission enabled
            var calendarResult = await CheckCalendarPermission();
            if (!calendarResult)
            {
                noPermissions.Add(Permission.Calendar);
            }


            // The flag uses only camera, location and storage, so a missing calendar permission
            // still appears in the array while the flag can stay true; with only camera denied the
            // result is (false, [Camera]).
            return new Tuple<bool, Permission[]>(camResult && locResult && storageResult, noPermissions.ToArray());
        }

        public static async Task<bool> CheckCameraPermissions()
        {
            return await IsPermissionGranted(Permission.Camera);
        }

        public static async Task<bool> CheckCalendarPermission()
        {
            return await IsPermissionGranted(Permission.Calendar);
        }

        private static async Task<bool> IsPermissionGranted(Permission permission)
        {
            try
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permission);
                // Any status other than Granted, including an unknown one, counts as not granted.
                if (status != PermissionStatus.Granted)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception)
            {
                // An exception from the permission check is swallowed and reported as not granted.
                return false;
            }
        }

        public static async Task<bool> CheckLocationPermissions()
        {
            return await IsPermissionGranted(Permission.Location);
        }

        public static async Task<bool> CheckStoragePermissions()
        {
            return await IsPermissionGranted(Permission.Storage);
        }
    }
}
