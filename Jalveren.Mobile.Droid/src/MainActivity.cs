using Android.App;
using Android.OS;
using Xamarin.Forms.Platform.Android;

namespace Jalveren.Mobile.Droid
{
    /// <summary>
    /// The launcher activity: starts Xamarin.Forms and loads the shared App.
    /// </summary>
    [Activity(Label = "Jalveren", MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new Main.App());
        }
    }
}
