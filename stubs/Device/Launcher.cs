// Stand-in for what Android does when the user taps the app's icon: a new process loads the app's
// package, creates its [Application] class and calls OnCreate, then creates the activity the
// manifest marks MainLauncher and moves it through created, started and resumed. Then the device's
// location fix arrives. Not part of Android: the device's settings are set from LaunchOptions
// first (a fresh device otherwise, see DeviceSettings.Reset), and LaunchedApp.PageOnScreen reads
// the page the user sees.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Android.App;
using Android.Runtime;
using Jalveren.Mobile.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Activity = Android.App.Activity;
using FormsApplication = Xamarin.Forms.Application;

namespace Jalveren.Phone
{
    public sealed class LaunchOptions
    {
        /// <summary>The app's files folder; null for the device's default (~/.jalveren-device/files).</summary>
        public string DataFolder { get; set; }

        /// <summary>The fix the device gets once the app runs; null for none.</summary>
        public (double Latitude, double Longitude, float Accuracy)? Location { get; set; }

        public bool PlayServicesInstalled { get; set; } = true;

        /// <summary>Permissions the user denied, by Plugin.Permissions' names (Camera, Location, Storage, Calendar).</summary>
        public List<string> DeniedPermissions { get; } = new List<string>();
    }

    public sealed class LaunchedApp
    {
        internal LaunchedApp(Activity activity, FormsApplication app)
        {
            Activity = activity;
            App = app;
        }

        /// <summary>The MainLauncher activity, resumed.</summary>
        public Activity Activity { get; }

        /// <summary>The Xamarin.Forms application the activity loaded (Application.Current).</summary>
        public FormsApplication App { get; }

        /// <summary>The page the user sees: the innermost of the pages on screen (the top modal
        /// page, or else the main page; inside a master-detail page its detail, its master while
        /// the menu is out; inside a navigation or tabbed page its current page).</summary>
        public Page PageOnScreen() => FormsAppCompatActivity.PagesOnScreen(App).LastOrDefault();
    }

    public static class Launcher
    {
        /// <summary>Launches the app in Jalveren.Mobile.Droid on the device the options describe.</summary>
        public static LaunchedApp Launch(LaunchOptions options)
        {
            DeviceSettings.Reset();
            if (options.DataFolder != null)
                DeviceSettings.FilesFolder = Path.GetFullPath(options.DataFolder);
            DeviceSettings.PlayServicesInstalled = options.PlayServicesInstalled;
            foreach (var permission in options.DeniedPermissions)
                DeviceSettings.DeniedPermissions.Add(permission);

            // A new process: the application's static client is not made yet, and no page of an
            // earlier launch listens to Xamarin.Forms' messages (its subscribers are cleared with
            // the member Xamarin.Forms keeps for that, which it does not make public).
            MainApplication.apiClient = null;
            typeof(MessagingCenter).GetMethod("ClearSubscribers", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance)
                .Invoke(MessagingCenter.Instance, null);

            // Xamarin.Android loads every assembly of the package when the process starts, so
            // they are all there before MainActivity calls Forms.Init and DependencyService reads
            // the [assembly: Dependency] attributes (once, at its first Get).
            var package = typeof(MainApplication).Assembly;
            LoadWithReferences(package, new HashSet<string>());

            // As Android reads the manifest, which the [Application] and [Activity] attributes make.
            var application = (Android.App.Application)Activator.CreateInstance(
                Marked<ApplicationAttribute>(package, a => true, "[Application] class"), IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            application.OnCreate();

            var activity = (Activity)Activator.CreateInstance(Marked<ActivityAttribute>(package, a => a.MainLauncher, "[Activity(MainLauncher = true)] class"));
            activity.PerformCreate(null);
            activity.PerformStart();
            activity.PerformResume();

            if (options.Location is { } fix)
                DeviceSettings.SetLocation(fix.Latitude, fix.Longitude, fix.Accuracy);
            return new LaunchedApp(activity, FormsApplication.Current);
        }

        static Type Marked<T>(Assembly package, Func<T, bool> which, string what) where T : Attribute =>
            package.GetTypes().SingleOrDefault(t => t.GetCustomAttribute<T>() is { } a && which(a))
            ?? throw new InvalidOperationException($"{package.GetName().Name} has no {what}.");

        // The assembly and those it references, outside the shared framework.
        static void LoadWithReferences(Assembly assembly, HashSet<string> loaded)
        {
            foreach (var reference in assembly.GetReferencedAssemblies())
            {
                if (!loaded.Add(reference.Name))
                    continue;
                var referenced = Assembly.Load(reference);
                if (!referenced.Location.StartsWith(RuntimeEnvironment.GetRuntimeDirectory()))
                    LoadWithReferences(referenced, loaded);
            }
        }
    }
}
