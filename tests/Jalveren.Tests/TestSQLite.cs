using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Jalveren.Core.Mobile;
using Jalveren.Core.Mobile.Repository;
using SQLite;
using Xamarin.Forms;

namespace Jalveren.Tests
{
    // Test stand-in for the platform's ISQLite until the Android head brings its own (issue 12):
    // a new connection to the database file in the device's files folder.
    public sealed class TestSQLite : ISQLite
    {
        public SQLiteConnection GetConnection() => new SQLiteConnection(Path.Combine(DeviceSettings.FilesFolder, "jalveren.db3"));

        // A fresh device: the headless platform started, an empty files folder, this ISQLite and the camera registered.
        internal static void FreshDevice()
        {
            DeviceSettings.Reset();
            DeviceSettings.FilesFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "jalveren-tests", Guid.NewGuid().ToString("N"))).FullName;
            Forms.Init(new Activity(), null);
            DependencyService.Register<ISQLite, TestSQLite>();
            DependencyService.Register<ICameraProvider, TestCamera>();
        }
    }

    // Test stand-in for the platform's camera until the Android head brings its own: the device's
    // placeholder picture, saved in images/ under the files folder.
    public sealed class TestCamera : ICameraProvider
    {
        public string ImageDirectory() => Directory.CreateDirectory(Path.Combine(DeviceSettings.FilesFolder, "images")).FullName;

        public Task<string> TakePicture()
        {
            string path = Path.Combine(ImageDirectory(), Guid.NewGuid().ToString("N") + ".png");
            DeviceSettings.TakePicture(path);
            return Task.FromResult(path);
        }
    }
}
