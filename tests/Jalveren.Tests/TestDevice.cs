using System;
using System.IO;
using Android.App;
using Android.Runtime;
using Jalveren.Mobile.Droid;
using Xamarin.Forms;

namespace Jalveren.Tests
{
    static class TestDevice
    {
        // A fresh device: an empty files folder, the app's MainApplication created (Android creates
        // it first; not started here) and the headless platform started. The Android head's
        // platform classes come from its [assembly: Dependency] attributes, which DependencyService
        // reads at its first Get; the head is loaded by then, as this method names MainApplication.
        internal static void FreshDevice()
        {
            DeviceSettings.Reset();
            DeviceSettings.FilesFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "jalveren-tests", Guid.NewGuid().ToString("N"))).FullName;
            new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            Forms.Init(new Activity(), null);
        }
    }
}
