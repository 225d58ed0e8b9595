// Stand-in for Mono.Android's application, activity and toast types (Android.App, Android.Content,
// Android.OS, Android.Runtime, Android.Widget), its permission check (Android.Manifest,
// Android.Content.PM), Java.IO.File, and for Plugin.CurrentActivity: only the members the Android
// head calls. Android's system creates the application and runs an activity's lifecycle; here the
// launcher does it, through the Perform* methods. A context's files folder is
// DeviceSettings.FilesFolder; a permission is denied when DeviceSettings.DeniedPermissions names
// its group by Plugin.Permissions' name.
using System;
using System.Collections.Generic;
using System.IO;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
        }
    }
}

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }
}

namespace Android.Content
{
    using Android.App;
    using Android.Content.PM;

    public abstract class Context
    {
        // The group (Plugin.Permissions' name) of each Android permission asked about.
        static readonly Dictionary<string, string> PermissionGroups = new Dictionary<string, string>
        {
            [Manifest.Permission.AccessFineLocation] = "Location",
        };

        /// <summary>The app's files folder, made when missing, as Android makes it.</summary>
        public Java.IO.File FilesDir => new Java.IO.File(Directory.CreateDirectory(DeviceSettings.FilesFolder).FullName);

        public Permission CheckSelfPermission(string permission) =>
            PermissionGroups.TryGetValue(permission, out var group) && DeviceSettings.DeniedPermissions.Contains(group)
                ? Permission.Denied
                : Permission.Granted;
    }
}

namespace Java.IO
{
    public class File
    {
        internal File(string path) => AbsolutePath = Path.GetFullPath(path);

        public File(File parent, string child) : this(Path.Combine(parent.AbsolutePath, child)) { }

        public string AbsolutePath { get; }

        /// <summary>Makes the folder and its missing parents; true when it made the folder.</summary>
        public bool Mkdirs()
        {
            if (Directory.Exists(AbsolutePath))
                return false;
            Directory.CreateDirectory(AbsolutePath);
            return true;
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
    }
}

namespace Android.App
{
    using Android.Content;
    using Android.OS;
    using Android.Runtime;

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Application : Context
    {
        readonly List<IActivityLifecycleCallbacks> _callbacks = new List<IActivityLifecycleCallbacks>();

        protected Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
            Context = this;
        }

        /// <summary>The running application (set when it is created).</summary>
        public static Context Context { get; private set; }

        public virtual void OnCreate() { }

        public virtual void OnTerminate() { }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Add(callback);

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => _callbacks.Remove(callback);

        internal IActivityLifecycleCallbacks[] LifecycleCallbacks => _callbacks.ToArray();

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    /// <summary>The base On* methods tell the application's lifecycle callbacks, as Android's do.</summary>
    public class Activity : Context
    {
        protected virtual void OnCreate(Bundle savedInstanceState) => Tell(c => c.OnActivityCreated(this, savedInstanceState));
        protected virtual void OnStart() => Tell(c => c.OnActivityStarted(this));
        protected virtual void OnResume() => Tell(c => c.OnActivityResumed(this));
        protected virtual void OnPause() => Tell(c => c.OnActivityPaused(this));
        protected virtual void OnStop() => Tell(c => c.OnActivityStopped(this));

        // Android's system moves an activity through its lifecycle; on the stand-in the launcher calls these.
        public void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void PerformStart() => OnStart();
        public void PerformResume() => OnResume();
        public void PerformPause() => OnPause();
        public void PerformStop() => OnStop();

        void Tell(Action<Application.IActivityLifecycleCallbacks> send)
        {
            foreach (var callback in (Application.Context as Application)?.LifecycleCallbacks ?? new Application.IActivityLifecycleCallbacks[0])
                send(callback);
        }
    }
}

namespace Android.Widget
{
    using Android.App;
    using Android.Content;

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }

    /// <summary>Showing a toast adds its text to DeviceSettings.Toasts.</summary>
    public class Toast
    {
        readonly string _text;

        Toast(string text) => _text = text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show()
        {
            lock (DeviceSettings.Toasts) DeviceSettings.Toasts.Add(_text);
        }
    }
}

namespace Plugin.CurrentActivity
{
    using Android.App;

    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        public Activity Activity { get; set; }
    }
}
