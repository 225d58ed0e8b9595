// Stand-in for a phone with the app installed (Android can't be had here): launches the app as
// Android does when the user taps its icon (Launcher.cs) and prints what the user sees: the page on
// screen (its type and title) whenever it changes, and each toast and alert as it is shown. The
// device stays on until Enter or the end of the input, then the user leaves the app (the activity
// is paused and stopped).
// Usage: dotnet run --project stubs/Device -- [--data DIR] [--location LAT,LON,ACCURACY]
//        [--no-play-services] [--deny PERMISSION]...
// DIR is the app's files folder (default ~/.jalveren-device/files); PERMISSION is a
// Plugin.Permissions name (Camera, Location, Storage, Calendar).
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Jalveren.Phone;

var options = new LaunchOptions();
for (int i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--data": options.DataFolder = args[++i]; break;
        case "--no-play-services": options.PlayServicesInstalled = false; break;
        case "--deny": options.DeniedPermissions.Add(args[++i]); break;
        case "--location":
            var fix = args[++i].Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
            options.Location = (fix[0], fix[1], (float)fix[2]);
            break;
        default: throw new ArgumentException("Unknown option " + args[i]);
    }
}

var app = Launcher.Launch(options);
Console.WriteLine("Jalveren launched, files in " + DeviceSettings.FilesFolder);

// Prints what is new on the screen; true when something was.
int toasts = 0, alerts = 0;
string screen = null;
bool PrintNew()
{
    bool any = false;
    lock (DeviceSettings.Toasts)
        for (; toasts < DeviceSettings.Toasts.Count; toasts++, any = true)
            Console.WriteLine("Toast: " + DeviceSettings.Toasts[toasts]);
    lock (DeviceSettings.AlertsShown)
        for (; alerts < DeviceSettings.AlertsShown.Count; alerts++, any = true)
            Console.WriteLine("Alert: " + DeviceSettings.AlertsShown[alerts]);
    var page = app.PageOnScreen();
    var now = page == null ? "(no page)" : $"{page.GetType().Name} \"{page.Title}\"";
    if (now == screen)
        return any;
    Console.WriteLine("Screen: " + (screen = now));
    return true;
}

// What the app does after its first screen (a timer, an awaited call) shows up here too; once the
// input ends, the device stays on until the screen has been still for a second.
var input = Task.Run(Console.In.ReadLine);
var still = DateTime.UtcNow;
while (!input.IsCompleted || DateTime.UtcNow - still < TimeSpan.FromSeconds(1))
{
    if (PrintNew())
        still = DateTime.UtcNow;
    Thread.Sleep(100);
}
app.Activity.PerformPause();
app.Activity.PerformStop();
