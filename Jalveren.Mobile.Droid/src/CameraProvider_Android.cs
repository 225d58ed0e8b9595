using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Jalveren.Core.Mobile;

[assembly: Xamarin.Forms.Dependency(typeof(Jalveren.Mobile.Droid.CameraProvider_Android))]

namespace Jalveren.Mobile.Droid
{
    /// <summary>
    /// The camera for the shared code: pictures are saved under a new name in the "Pictures" folder
    /// of the app's files folder, where image answers and the attachment push look for them.
    /// </summary>
    public class CameraProvider_Android : ICameraProvider
    {
        public string ImageDirectory()
        {
            var directory = new Java.IO.File(Application.Context.FilesDir, "Pictures");
            directory.Mkdirs();
            return directory.AbsolutePath;
        }

        /// <summary>Takes a picture into the image folder and answers its path.</summary>
        public Task<string> TakePicture()
        {
            var path = Path.Combine(ImageDirectory(), "IMG_" + Guid.NewGuid().ToString("N") + ".png");
            DeviceSettings.TakePicture(path);
            return Task.FromResult(path);
        }
    }
}
