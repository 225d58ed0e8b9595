using System.IO;
using Android.App;
using Jalveren.Core.Mobile.Repository;
using SQLite;

[assembly: Xamarin.Forms.Dependency(typeof(Jalveren.Mobile.Droid.SQLite_Android))]

namespace Jalveren.Mobile.Droid
{
    /// <summary>
    /// The local database on Android: a new connection per call to the database file in the app's
    /// files folder.
    /// </summary>
    public class SQLite_Android : ISQLite
    {
        const string DatabaseFileName = "jalveren.db3";

        public SQLiteConnection GetConnection()
        {
            var path = Path.Combine(Application.Context.FilesDir.AbsolutePath, DatabaseFileName);
            return new SQLiteConnection(path);
        }
    }
}
