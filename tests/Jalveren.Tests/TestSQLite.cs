using System;
using System.IO;
using Android.App;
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

        // A fresh device: the headless platform started, an empty files folder, this ISQLite registered.
        internal static void FreshDevice()
        {
            DeviceSettings.Reset();
            DeviceSettings.FilesFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "jalveren-tests", Guid.NewGuid().ToString("N"))).FullName;
            Forms.Init(new Activity(), null);
            DependencyService.Register<ISQLite, TestSQLite>();
        }
    }
}
