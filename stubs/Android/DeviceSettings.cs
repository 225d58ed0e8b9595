// Not part of Android: the stand-in device's own settings and screen, which the launcher or a test
// sets before and reads after a run. The other stand-ins in stubs/ answer from here: Play services
// (GoogleApiAvailability, GoogleApiClient.Connect), the location fix (the fused location API),
// permissions (Plugin.Permissions), connectivity (Plugin.Connectivity), the app's files folder
// (shared preferences, Xamarin.Forms' Application.Properties), toasts, and the alerts and action
// sheets Xamarin.Forms pages show, answered from a queue of taps.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Gms.Location;
using Android.Locations;

namespace Android.App
{
    public static class DeviceSettings
    {
        static (double Latitude, double Longitude, float Accuracy)? _fix;

        static readonly string DefaultFilesFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".jalveren-device", "files");

        static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg==");

        /// <summary>The app's files folder (Context.FilesDir on a phone).</summary>
        public static string FilesFolder { get; set; } = DefaultFilesFolder;

        /// <summary>Whether Google Play services are installed; true unless told otherwise.</summary>
        public static bool PlayServicesInstalled { get; set; } = true;

        /// <summary>Whether the device has a network connection; true unless told otherwise.</summary>
        public static bool IsConnected { get; set; } = true;

        /// <summary>Permissions the user has denied, by Plugin.Permissions' names ("Camera",
        /// "Location", "Storage", "Calendar"); every other permission is granted.</summary>
        public static ISet<string> DeniedPermissions { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The permissions the app asked the user for (Android's permission dialog), in order.</summary>
        public static List<string> PermissionsAsked { get; } = new List<string>();

        /// <summary>The taps the user will make, one per alert or action sheet, in order: the text
        /// of the button tapped. With none queued, an alert is dismissed with its cancel button (the
        /// only button of a one-button alert) and an action sheet with its cancel button, or its
        /// first button when it has no cancel button.</summary>
        public static ConcurrentQueue<string> AlertAnswers { get; } = new ConcurrentQueue<string>();

        /// <summary>Every alert and action sheet shown, in order, with the button tapped.</summary>
        public static List<DeviceAlert> AlertsShown { get; } = new List<DeviceAlert>();

        /// <summary>The text of every toast shown, in order.</summary>
        public static List<string> Toasts { get; } = new List<string>();

        /// <summary>The device gets a location fix: it becomes the last known location and is
        /// delivered to every listener that requested location updates.</summary>
        public static void SetLocation(double latitude, double longitude, float accuracy)
        {
            _fix = (latitude, longitude, accuracy);
            LocationServices.FusedLocationApi.Deliver();
        }

        /// <summary>The camera takes a picture: a blank placeholder PNG written to the path.</summary>
        public static void TakePicture(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllBytes(path, BlankPng);
        }

        /// <summary>A fresh device: the settings above back to their defaults, no location fix, no
        /// location listeners, no queued taps, nothing shown or asked.</summary>
        public static void Reset()
        {
            FilesFolder = DefaultFilesFolder;
            PlayServicesInstalled = true;
            IsConnected = true;
            DeniedPermissions.Clear();
            lock (PermissionsAsked) PermissionsAsked.Clear();
            _fix = null;
            LocationServices.FusedLocationApi.Clear();
            while (AlertAnswers.TryDequeue(out _)) { }
            lock (AlertsShown) AlertsShown.Clear();
            lock (Toasts) Toasts.Clear();
        }

        internal static Location CurrentFix() => _fix is { } f
            ? new Location("fused") { Latitude = f.Latitude, Longitude = f.Longitude, Accuracy = f.Accuracy }
            : null;

        /// <summary>Shows an alert or action sheet and returns the button the user taps.</summary>
        internal static string Show(string title, string message, string[] buttons, string dismiss)
        {
            var answer = AlertAnswers.TryDequeue(out var tap) ? tap : dismiss;
            lock (AlertsShown) AlertsShown.Add(new DeviceAlert(title, message, buttons, answer));
            if (!buttons.Contains(answer))
                throw new InvalidOperationException($"The queued tap \"{answer}\" is no button of \"{title}\" ({string.Join(", ", buttons)}).");
            return answer;
        }
    }

    /// <summary>An alert or action sheet that was shown, and the button tapped.</summary>
    public sealed class DeviceAlert
    {
        public DeviceAlert(string title, string message, string[] buttons, string answer)
        {
            Title = title;
            Message = message;
            Buttons = buttons;
            Answer = answer;
        }

        public string Title { get; }
        /// <summary>Null for an action sheet.</summary>
        public string Message { get; }
        public string[] Buttons { get; }
        public string Answer { get; }

        public override string ToString() => $"{Title}: {Message} [{string.Join(" | ", Buttons)}] -> {Answer}";
    }
}
