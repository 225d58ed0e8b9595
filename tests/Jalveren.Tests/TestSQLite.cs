using System;
using System.IO;
using Android.App;
using Android.Runtime;
using Jalveren.Core.Mobile;
using Jalveren.Core.Mobile.Repository;
using Jalveren.Mobile.Droid;
using Xamarin.Forms;

namespace Jalveren.Tests
{
    static class TestDevice
    {
        // A fresh device: an empty files folder, the app's MainApplication created (Android creates
        // it first; not started here), the headless platform started, and the Android head's
        // platform classes registered. Their [assembly: Dependency] attributes are read only at
        // DependencyService's first Get, which may have come before this assembly was loaded.
        internal static void FreshDevice()
        {
            DeviceSettings.Reset();
            DeviceSettings.FilesFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "jalveren-tests", Guid.NewGuid().ToString("N"))).FullName;
            new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            Forms.Init(new Activity(), null);
            DependencyService.Register<ISQLite, SQLite_Android>();
            DependencyService.Register<IJalverenGeoLocation, JalverenGeoLocation_Android>();
            DependencyService.Register<ICameraProvider, CameraProvider_Android>();
        }
    }
}
